using System.Windows.Forms;
using Xunit;

namespace ZWavePCController.Tests
{
	/// <summary>J46, J41, J48, J50: the program starts against the module stand-in and shows the network.</summary>
	public class StartTests
	{
		[Fact]
		public void ConnectsAtStartAndShowsTheNetwork()
		{
			using (ProgramUnderTest p = ProgramUnderTest.Start())
			{
				Assert.Contains("Primary", p.Text("labelControllerField"));
				Assert.Contains("NodeId 1", p.Text("labelControllerField"));
				Assert.Equal(8, p.Text("labelHomeIDField").Length);
				Assert.StartsWith("Z-Wave PC Controller, Version 1.0.5", p.Ui(() => p.Form.Text));
				ListView nodes = p.Get<ListView>("listViewNodes");
				Assert.True(p.Ui(() => nodes.Items.Count) >= 4);
			}
		}
	}
}
