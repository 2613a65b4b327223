/*
 * Tests that IsCancelled sees a cancelled token, that NewToken gives an uncancelled one, and that
 * CancelTokenWait can run twice in a row without throwing.
 */
using Intelligent_standby_list_cleaner_ISLC;
using Xunit;

namespace ISLC.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void TokensCancelAndRenew()
        {
            Tools.NewToken();
            Assert.False(Tools.IsCancelled());
            Tools.CancelToken();
            Assert.True(Tools.IsCancelled());
            Tools.NewToken();
            Assert.False(Tools.IsCancelled());

            Tools.CancelTokenWait();
            Tools.CancelTokenWait();
        }
    }
}
