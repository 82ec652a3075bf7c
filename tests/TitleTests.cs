/*
 * Loads the start logo after a fresh start, checks that the voice plays at about 2.5 s at the SE
 * volume, then that the file screen loads by about 5 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests {

	[Fact]
	public void StartLogoPlaysTheVoiceAndLoadsTheFileScreen () {
		Play.Fresh();
		Engine.LoadScene("StartLogo");
		Assert.True(Play.Until(() => AudioSource.played.Any(p => p.clip == "shanghai12D"), 3));
		Assert.InRange(Time.time, 2.5f, 2.6f);
		Assert.Equal(SystemScript.volumeSE, AudioSource.played.Last().volume);
		Assert.True(Play.Until(() => Application.loadedLevelName == "FileManager", 3));
		Assert.InRange(Time.time, 5f, 5.2f);
		Assert.True(Play.Until(() => Play.Shows("はじめから"), 1));
	}
}
