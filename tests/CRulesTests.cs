/*
 * Checks, with no server or window, the static rules for group address conversion, the blocking
 * queue's wait and abort, and the list sorting comparer.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KOWatch.Tests
{
    public class CRulesTests
    {
        [Fact]
        public void GroupAddressesConvertBothWays()
        {
            // An address packs main·2048 + middle·256 + sub, so 65535 is 31/7/255 (63488 + 1792 +
            // 255).
            Assert.Equal("1/2/3", Form1.FormatGroupAdr(2563));
            Assert.Equal("31/7/255", Form1.FormatGroupAdr("65535"));
            Assert.Equal(2563, Form1.GroupAdrToInt("1/2/3"));
            int grp1, grp2, grp3;
            Assert.Equal(2058, CUDPRecv.splitGrpAdr("1/0/10", out grp1, out grp2, out grp3));
            // A middle group of 9 is outside the 0 to 7 that its three bits hold, and an empty
            // string cannot be split; both give -1.
            Assert.Equal(-1, CUDPRecv.splitGrpAdr("1/9/3", out grp1, out grp2, out grp3));
            Assert.Equal(-1, CUDPRecv.splitGrpAdr("", out grp1, out grp2, out grp3));
        }

        [Fact]
        public void QueueWakesOnAbortAndStaysUsable()
        {
            BlockingQueue queue = new BlockingQueue();
            // On an empty queue, Dequeue returns null once its timeout passes. Abort from another
            // thread must end a 10-second wait well within 5 seconds, and afterwards the queue
            // still delivers in order while Clear drops what is left.
            Assert.Null(queue.Dequeue(TimeSpan.FromMilliseconds(50)));
            DateTime start = DateTime.Now;
            new Thread(() => { Thread.Sleep(200); queue.Abort(); }).Start();
            Assert.Null(queue.Dequeue(TimeSpan.FromSeconds(10)));
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
            queue.Enqueue("a");
            queue.Enqueue("b");
            Assert.Equal("a", queue.Dequeue(TimeSpan.FromSeconds(1)));
            queue.Clear();
            Assert.Null(queue.Dequeue(TimeSpan.FromMilliseconds(50)));
        }

        [Fact]
        public void ComparerSortsAddressAndCountByNumberOthersAsText()
        {
            ListViewItem row9 = new ListViewItem(new string[] { "1/0/9", "b", "10" });
            ListViewItem row10 = new ListViewItem(new string[] { "1/0/10", "a", "9" });
            // The flag is static and shared, and true gives ascending order here. Columns 0 and 2
            // compare by number (as text, "10" would rank below "9"), while column 1 compares as
            // text.
            Form1.Listview1SortingRev = true;
            Assert.True(new ListViewItemComparer(0).Compare(row9, row10) < 0);
            Assert.True(new ListViewItemComparer(1).Compare(row9, row10) > 0);
            Assert.True(new ListViewItemComparer(2).Compare(row9, row10) > 0);
            // False reverses the result and is left set for whatever reads the flag next.
            Form1.Listview1SortingRev = false;
            Assert.True(new ListViewItemComparer(0).Compare(row9, row10) > 0);
        }
    }
}
