/*
 * Checks the catchphrase voice picker through the shared test world. Each test starts from a
 * rebuilt level, sends input lines through Run, and reads the button and list back as text with
 * Seen. Sounds played on hover are checked through Engine.log.
 */
using System.Linq;
using Landfall.TABG.UI.Catchphrase;
using UnityEngine;
using Xunit;

public class CatchphraseTests : WorldTest
{
	[Fact]
	public void SelectShowsTheVoicesIconAndName()
	{
		CatchPhraseVoice[] voices = Level.catchPhraseUI.voices;
		// Selecting a voice changes only the button's name and icon and leaves the highlight off;
		// voices[2] shows that a voice with no icon is rendered as "none".
		Level.catchPhraseUI.voiceButton.Select(voices[1]);
		Assert.Equal("Robot [icon Robot icon] highlight off", Seen("voice button"));
		Level.catchPhraseUI.voiceButton.Select(voices[2]);
		Assert.Equal("Ghost [icon none] highlight off", Seen("voice button"));
	}

	[Fact]
	public void ButtonHoverHighlightsAndClickOpensThenClosesTheList()
	{
		Run("/button enter");
		Assert.EndsWith("highlight on", Seen("voice button"));
		Run("/button exit");
		Assert.EndsWith("highlight off", Seen("voice button"));
		Run("/button click");
		Assert.StartsWith("open", Seen("voice list"));
		Run("/button click");
		Assert.Equal("closed", Seen("voice list"));
	}

	[Fact]
	public void FirstOpeningMakesOneCellAVoice()
	{
		// The three clicks open, close and reopen the list, and it must still hold exactly the
		// three voices in order, with no cell added twice.
		Run("/button click", "/button click", "/button click");
		Assert.Equal("open: Announcer [icon Announcer icon], Robot [icon Robot icon], Ghost [icon none]", Seen("voice list"));
	}

	[Fact]
	public void CellHoverPlaysAWordOfItsVoiceAndHighlightsUntilHoverIsOff()
	{
		Run("/button click", "/cell robot enter");
		// The regex accepts either robot word, so the test passes whichever one is played, but
		// exactly one one-shot may be logged.
		Assert.Matches("^PlayOneShot robot_(beep|boop)$", Assert.Single(Engine.log));
		Assert.Contains("Robot [icon Robot icon] highlighted", Seen("voice list"));
		Run("/cell robot exit");
		Assert.DoesNotContain("highlighted", Seen("voice list"));
		// After TurnOffHover, entering the cell again still highlights it, but the log stays at
		// the single entry, so no second word is played.
		Level.Cells().First(cell => cell.nameText.text == "Robot").TurnOffHover();
		Run("/cell robot enter");
		Assert.Single(Engine.log);
		Assert.Contains("Robot [icon Robot icon] highlighted", Seen("voice list"));
	}

	[Fact]
	public void CellClickClosesTheListAndShowsItsVoiceOnTheButton()
	{
		// One cell click both closes the list and moves its voice onto the button.
		Run("/button click", "/cell robot click");
		Assert.Equal("closed", Seen("voice list"));
		Assert.Equal("Robot [icon Robot icon] highlight off", Seen("voice button"));
	}
}
