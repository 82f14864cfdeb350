using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void J01_StartTheGame()
	{
		using var game = new Game();
		Assert.NotNull(game.Find("SetCharacter"));
		Assert.Equal("MainKid", game.Hero.name);
		Assert.Equal(1, game.Get<SaveLoadManager>("SaveLoadManager").loadNumTimesPlayed());
		Assert.Equal(2, Singleton<AudioPlayer>.Instance.vomitNoises.Length);
	}
}
