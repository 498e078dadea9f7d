/*
 * Checks that two bill ids made in a row for bill type 7803 follow each other, with no message.
 */
using Xunit;

namespace DORRENOR.Tests
{
    public class BuildTests
    {
        [Fact]
        public void BillIdsFollowEachOther()
        {
            string s = "";
            long l1 = Pub_Class.ClsPub.CreateBillID("7803", ref s);
            Assert.Equal("", s);
            Assert.Equal(l1 + 1, Pub_Class.ClsPub.CreateBillID("7803", ref s));
        }
    }
}
