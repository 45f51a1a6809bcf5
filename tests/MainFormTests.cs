using Xunit;

namespace SView5.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void MainFormIsCreatedAndDisposed()
		{
			using (Main main = new Main())
			{
				Assert.Equal("SView5", main.Text);
			}
		}
	}
}
