using Xunit;

/// <summary>NGUI's helpers that the game's scenes do not use, in the example's helper scene.</summary>
public class HelperTests
{
	[Fact]
	public void EachHelperDoesItsPartInTheHelperScene()
	{
		string output = Game.Output(Program.Helpers);
		Assert.Contains("DownloadTexture: picture 64x32", output);
		Assert.Contains("UIViewport: rect (0.50, 0.50, 0.50, 0.50), size 1.00", output);
		Assert.Contains("UiColorChange: after 0.25 s RGBA(-0.000, 1.000, 1.000, 1.000)", output);
		Assert.Contains("ExampleDragDropItem: Placed at (4.00, 4.50, 0.00), scale (2.00, 2.00, 2.00), item gone", output);
		Assert.Contains("LoadLevelOnClick: the scene now holds Main Camera, WedgeLogo", output);
	}
}
