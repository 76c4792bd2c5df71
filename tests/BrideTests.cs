/*
 * Plays the bride's spa (build index 3), make-up (5) and dress-up (6) scenes through the Play host
 * and checks the line that show prints for each object. down presses at a world point, move drags
 * the pointer to a world point, up releases and wait plays on for some seconds. The scenes' static
 * picks outlive Start, which the carry-over test relies on, so tests that assert a pick reset it
 * first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BrideTests : Play
{
	// Each spa tool comes to this spot when its turn begins.
	const string Tool = "down -4.2 -2.4";
	// The brush hangs 1 left of and below the pointer; a held shower covers the masks.
	static readonly string[] Paint = { Tool, "move 1 1.3", "wait 2", "up", "wait 2.5" };
	/// <summary>
	/// With the brush's offset, Paint's pointer at (1, 1.3) puts the brush at (0, 0.3), the point
	/// where Rinse holds the shower.
	/// </summary>
	static readonly string[] Rinse = { Tool, "move 0 0.3", "wait 2", "up", "wait 2.5" };

	// The shampoo cap or the drying point held over each of the three bubbles or drops in turn.
	static string[] OverHair(string wait) => new[] { Tool, "move -0.6 1.5", wait, "move 0 1.8", wait, "move 0.6 1.5", wait, "up", "wait 2.5" };

	// Each pick "look n" opens the look's panel and picks choice n.
	void Pick(params string[] picks)
	{
		foreach (string pick in picks)
		{
			string[] w = pick.Split(' ');
			// For "lips 2" this clicks Canvas/lipsButton, then Canvas/gridPanel/lips/2, with a
			// second of play after each click.
			Run("click Canvas/" + w[0] + "Button", "wait 1", "click Canvas/gridPanel/" + w[0] + "/" + w[1], "wait 1");
		}
	}

	void Each(string expected, params string[] paths)
	{
		foreach (string path in paths) Assert.Contains(expected, Show(path));
	}

	[Fact]
	public void SpaStepsRunInOrderToNextWhichOpensTheMakeUp()
	{
		Start(3, "wait 0.1");
		// Before any stroke the first mask tool is opaque and the shower, whose turn comes later,
		// is at half alpha.
		Assert.Contains("colour (1, 1, 1, 1)", Show("parentOfTools/maskG"));
		Assert.Contains("colour (1, 1, 1, 0.5)", Show("parentOfTools/Mask1shower"));
		Run(Paint);
		// A full two-second stroke leaves the mask at alpha 1.01, just past 1, and the used brush
		// scaled to nothing.
		Assert.Contains("colour (1, 1, 1, 1.01)", Show("mask1"));
		Assert.Contains("scale (0, 0, 0)", Show("brush1"));
		// The tool row is now at x -5.4, and the shower, which started at 1.2, sits 1.2 right of
		// it at the tool spot -4.2, fully opaque.
		Assert.Contains("at (-5.4, -2.4, 0)", Show("parentOfTools"));
		Assert.Matches(@"at \(-4.2, -2.4, 0\) .* colour \(1, 1, 1, 1\)", Show("parentOfTools/Mask1shower"));
		Run(Rinse);
		Assert.Contains("colour (1, 1, 1, -0.01)", Show("mask1"));
		Assert.Contains("scale (0, 0, 0)", Show("parentOfTools/Mask1shower"));
		Run(Paint);
		Run(Rinse);
		Assert.Contains("colour (1, 1, 1, -0.01)", Show("mask2"));
		Run(OverHair("wait 0.5"));
		Each("colour (1, 1, 1, 1)", "bubble0", "bubble1", "bubble2", "drop0", "drop1", "drop2");
		// A second held at (0, 2.2) rinses the bubbles to alpha -0.02, but Next stays hidden while
		// the drops remain.
		Run(Tool, "move 0 2.2", "wait 1", "up", "wait 2.5");
		Each("colour (1, 1, 1, -0.02)", "bubble0", "bubble1", "bubble2");
		Assert.Contains("inactive", Show("Canvas/Next"));
		Run(OverHair("wait 1"));
		Each("colour (1, 1, 1, -0.02)", "drop0", "drop1", "drop2");
		Assert.Contains("Next: active", Show("Canvas/Next"));
		Assert.Contains("scene 5 bride make-up", Run("click Canvas/Next", "wait 1"));
	}

	[Fact]
	public void SpaToolReleasedEarlyGoesBackAndKeepsTheProgress()
	{
		Start(3, Paint);
		// Let go after half a second, the shower returns to the tool spot and the mask keeps its
		// partial fade, 0.67 down from 1.01.
		Run(Tool, "move 0 0.3", "wait 0.5", "up", "wait 1");
		Assert.Contains("at (-4.2, -2.4, 0)", Show("parentOfTools/Mask1shower"));
		Assert.Contains("colour (1, 1, 1, 0.67)", Show("mask1"));
	}

	[Fact]
	public void SpaToolTappedBeforeItsTurnIsNotPicked()
	{
		// At the start the shower sits at (1.2, -2.4); pressing and moving there neither moves it
		// nor starts its sound.
		Start(3, "down 1.2 -2.4", "move 0 0.3");
		Assert.Contains("at (1.2, -2.4, 0)", Show("parentOfTools/Mask1shower"));
		Assert.Contains("stopped", Show("parentOfTools/Mask1shower/ShowerSound"));
	}

	[Fact]
	public void MakeUpPicksChangeTheGirlAndNextOpensTheDressUpOnceAllFiveArePicked()
	{
		BrideMakeUpScene.selectedLipstickNumber_girl = 0;
		Start(5);
		Pick("lips 2");
		Assert.Contains("mesh lips2", Show("Girl/lips"));
		Assert.Equal(2, BrideMakeUpScene.selectedLipstickNumber_girl);
		Run("click Canvas/hairButton", "wait 0.5");
		Assert.Contains("inactive", Show("Canvas/gridPanel/lips"));
		Assert.Contains("hair: active at (8.17", Show("Canvas/gridPanel/hair"));
		Pick("hair 1", "cheeks 2", "earRings 1", "lens 2");
		Assert.Contains("Next: active", Show("Canvas/Next"));
		// The lens follows the pointer at most 0.1 from its rest point 0.15: a press at x 3 puts
		// it at 0.25, a release puts it back, and a press at 0.2, within reach, puts it there
		// after one frame of 0.0167 seconds.
		Run("down 3 1.1");
		Assert.Contains("at (0.25, 1.1, 0)", Show("Girl/lensRight"));
		Run("up");
		Assert.Contains("at (0.15, 1.1, 0)", Show("Girl/lensRight"));
		Run("down 0.2 1.1", "wait 0.0167");
		Assert.Contains("at (0.2, 1.1, 0)", Show("Girl/lensRight"));
		Run("up");
		Assert.Contains("scene 6 bride dress-up", Run("click Canvas/Next", "wait 1"));
	}

	[Fact]
	public void MakeUpNextStaysHiddenWhileOneLookIsMissing()
	{
		Start(5);
		Pick("cheeks 0", "earRings 0", "lens 0", "lips 0");
		Assert.Contains("inactive", Show("Canvas/Next"));
	}

	[Fact]
	public void DressUpPicksChangeTheGirlAndNextShowsAnAdSavesAndUnlocksBuildingOne()
	{
		BrideDressUpScene.selectedPentNumber_girl = 0;
		Start(6);
		Pick("top 1", "pent 2");
		Assert.Contains("mesh pent2", Show("Girl/pent"));
		Assert.Equal(2, BrideDressUpScene.selectedPentNumber_girl);
		Assert.Contains("inactive", Show("Canvas/Next"));
		Pick("shoes 1");
		string printed = Run("click Canvas/Next", "wait 1");
		// Next prints the ad, saves BridePart as 1 and opens the map, where building 1 is opaque
		// and its lock object is gone.
		Assert.Contains("ad: unity ad shown (1000003)", printed);
		Assert.Contains("scene 2 map", printed);
		Assert.Equal(1, PlayerPrefs.GetInt("BridePart"));
		Assert.Contains("colour (1, 1, 1, 1)", Show("BuildingNo1"));
		Assert.Contains("error: no object", Show("BuildingNo1/lock"));
	}

	[Fact]
	public void LooksCarryOverToTheGirlOfLaterScenes()
	{
		string[] makeUp = { "cheeks 1", "earRings 2", "lens 1", "lips 1", "hair 2" }, clothes = { "top 2", "pent 1", "shoes 2" };
		Start(5);
		Pick(makeUp);
		Run("click Canvas/Next", "wait 1");
		Pick(clothes);
		// Restarting scene 6 builds the girl again, so each mesh has to come from the statics the
		// picks set; TrimEnd drops trailing whitespace after the mesh name.
		Start(6, "wait 0.1");
		foreach (string look in makeUp.Concat(clothes))
		{
			Assert.EndsWith("mesh " + look.Replace(" ", ""), Show("Girl/" + look.Split(' ')[0]).TrimEnd());
		}
	}
}
