using Xunit;
namespace EnterpriseApplications.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void ControlsLoad() { Assert.NotNull(new LantaLor.Controls.NBTextBox()); }
    }
}
