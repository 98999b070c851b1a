using UnityEngine;
using Xunit;

public class LevelFlowTests
{
	[Fact]
	public void Level1_starts_with_the_loading_screen_then_the_objective_and_buttons_after_OK ()
	{
		Gameplay_Script_Handler g = Scene.Gameplay ("Level1");
		PlayerLoop.Frame ();
		Assert.True (g.loadingScreenObject.activeSelf);
		Assert.False (g.gp_1.activeSelf || g.gp_2.activeSelf || g.gp_3.activeSelf);

		PlayerLoop.Run (7.1f);
		Assert.False (g.loadingScreenObject.activeSelf);
		Assert.True (g.objective_dailoug.activeSelf);
		Assert.Contains ("Clear the land", Scene.TextOf (g.objective_dailoug));

		g.Ok_dailoug_pressed ();
		Assert.False (g.objective_dailoug.activeSelf);
		PlayerLoop.Run (1.9f);
		Assert.False (g.gp_1.activeSelf);
		PlayerLoop.Run (0.2f);
		Assert.True (Scene.Shown (g.gp_1, g.gp_2, g.gp_3));
	}
}
