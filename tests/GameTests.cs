/*
 * Drives the game's scenes end to end through text commands passed to Program.Do (load, escape,
 * frames, mouse and Class.Method calls), captures what the stubs print, then inspects named
 * objects, their images, sounds and transforms, and the values kept in PlayerPrefs. Picks made
 * through Choose or the selection scenes stay in PlayerPrefs and carry into later scene loads,
 * which is how the pouring, freezing and candy tests see the chosen fruit, shape and stick.
 * Console, the object list, input and PlayerPrefs are all static, which is why the assembly turns
 * off parallel test runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Console is pointed at a fresh writer before the commands run, so the returned text holds
    /// only what this call printed; the redirect stays in place until the next Play replaces it.
    /// </summary>
    static string Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string line in lines)
        {
            Program.Do(line);
        }
        return output.ToString();
    }

    static GameObject Find(string name)
    {
        return Program.Find(name);
    }

    static Image Image(string name)
    {
        return Find(name).GetComponent<Image>();
    }

    static AudioSource Sound(string name)
    {
        return Find(name).GetComponent<AudioSource>();
    }

    /// <summary>
    /// Stores a fruit, shape and stick pick without the OnAnimationComplete call, so no scene
    /// change follows. The image names checked later show the shift to zero-based indexes: fruit 2,
    /// shape 3 and stick 4 give fruit[1] or fruits[1], shapeSprites[2] and stickSprites[3].
    /// </summary>
    static void Choose(int fruit, int shape, int stick)
    {
        Play("load FruitSelection", "SelectFruit.SelectFruitType " + fruit, "load ShapeSelection", "SelectShape.SelectShapeType " + shape, "load StickSelection", "SelectStick.SelectStickType " + stick);
    }

    [Fact]
    public void MainMenuBackKeyOpensTheExitPanel()
    {
        // The back key must both open the panel and hide the play and feedback buttons; answering
        // no undoes both, and yes reaches Application.Quit, which the stub prints as quit.
        Play("load MainMenu", "escape");
        Assert.True(Find("ExitPanel").activeSelf);
        Assert.False(Find("playButton").activeSelf || Find("feedbackButton").activeSelf);
        Play("MainMenuScene.ExitNoButtonPressed");
        Assert.False(Find("ExitPanel").activeSelf);
        Assert.True(Find("playButton").activeSelf && Find("feedbackButton").activeSelf);
        Assert.Contains("quit", Play("MainMenuScene.ExitYesButtonPressed"));
    }

    [Fact]
    public void ButtonsOpenTheStorePageAndLoadTheirScenes()
    {
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.vellazo.icecandy", Play("load MainMenu", "CanvasInputHandler.OnFeedbackButtonClick"));
        Assert.Contains("scene MainMenu", Play("load CharacterSelection", "CanvasInputHandler.GoTo_MainMenu"));
        Assert.Contains("scene FruitSelection", Play("load AdOnsScene", "CanvasInputHandler.OnReplayButtonClick"));
        // For both buttons that leave the menu, the music time is read after ten frames and must
        // be unchanged right after the scene switch, so the track carries on instead of
        // restarting.
        foreach ((string button, string scene) in new[] { ("Goto_FruitSelectionScene", "FruitSelection"), ("GoTo_ChracterSelection", "CharacterSelection") })
        {
            Play("load MainMenu", "frames 10");
            float time = Sound("Main Camera").time;
            Assert.Contains("scene " + scene, Play("CanvasInputHandler." + button));
            Assert.Equal(time, Sound("Main Camera").time);
        }
    }

    [Fact]
    public void BackgroundMusicIsPickedOnceAndKeptWithItsTime()
    {
        // Ten frames make the time nonzero, and the clip name must be the stored music number
        // wrapped as backgroundMusics[n], so the pick is both saved and used.
        Play("load FruitSelection", "frames 10");
        string track = Sound("Main Camera").clip.name;
        float time = Sound("Main Camera").time;
        Assert.NotEqual(0, time);
        Assert.Equal("backgroundMusics[" + PlayerPrefs.GetInt(Constants.PLAYER_PREF_BACKGROUND_MUSIC_NUMBER) + "]", track);
        // Finishing the fruit animation switches scene, and the same time with the source still
        // playing shows the music was not restarted.
        Play("SelectFruit.SelectFruitType 1", "SelectFruit.OnAnimationComplete");
        Assert.Equal(time, Sound("Main Camera").time);
        Assert.True(Sound("Main Camera").isPlaying);
        // Five reloads of the menu must all keep the first track, so the track is not picked anew
        // on each load.
        for (int i = 0; i < 5; i++)
        {
            Play("load MainMenu");
            Assert.Equal(track, Sound("Main Camera").clip.name);
        }
    }

    [Fact]
    public void ChoosingAFruitStoresItThenBlends()
    {
        // Picking fruit 3 plays the selection animation and stores 3 at once, while the blender
        // scene follows only when the animation reports completion.
        Assert.Contains("SelectFruit animates FruitSelectedAnimation", Play("load FruitSelection", "SelectFruit.SelectFruitType 3"));
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.PLAYER_PREF_FRUIT_SELECTED_NUMBER));
        Assert.Contains("scene BlenderScene", Play("SelectFruit.OnAnimationComplete"));
    }

    [Fact]
    public void BlendingCyclesTheFruitUntilTwelveRoundsAreDone()
    {
        // After the touch, three frames show sprite index 2 with the blender sound on; the next
        // button appears on exactly the sixtieth frame (3 + 56 + 1), when the sound also stops.
        Choose(2, 1, 1);
        Play("load BlenderScene", "FruitBlenderScript.OnBlenderTouch", "frames 3");
        Assert.Equal("fruit[1].fruit_sprites[2]", Image("selecetedfruit").sprite.name);
        Assert.True(Sound("blenderSound").isPlaying);
        Play("frames 56");
        Assert.False(Find("nextButton").activeSelf);
        Play("frames 1");
        Assert.True(Find("nextButton").activeSelf);
        Assert.False(Sound("blenderSound").isPlaying);

        // Stopping after two frames leaves sprite index 1 through three more frames, so stopping
        // freezes the cycle and silences the blender.
        Play("load BlenderScene", "FruitBlenderScript.OnBlenderTouch", "frames 2", "FruitBlenderScript.StopBlending", "frames 3");
        Assert.Equal("fruit[1].fruit_sprites[1]", Image("selecetedfruit").sprite.name);
        Assert.False(Sound("blenderSound").isPlaying);
    }

    [Fact]
    public void ChoosingAShapeStoresItThenPours()
    {
        // This follows the fruit pattern: 2 is stored at once, and pouring begins only after the
        // animation completes.
        Assert.Contains("SelectShape animates ShapesSelectedAnimation", Play("load ShapeSelection", "SelectShape.SelectShapeType 2"));
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.PLAYER_PREF_SHAPE_SELECTED_NUMBER));
        Assert.Contains("scene PouringScene", Play("SelectShape.OnAnimationComplete"));
    }

    [Fact]
    public void PouringFillsTheChosenShapeWithTheChosenFruit()
    {
        // With fruit 2 and shape 3 stored, only the third shape and its mask are shown, filled
        // with sprites from fruits[1], and the stream frame checked is index 3 of that fruit's
        // pouring set.
        Choose(2, 3, 1);
        Play("load PouringScene");
        Assert.Equal("fruits[1].shapeSprites[2]", Image("maskobj[2]").sprite.name);
        Assert.True(Find("candyShapes_GameObjects[2]").activeSelf && Find("maskobj[2]").activeSelf);
        Assert.False(Find("candyShapes_GameObjects[0]").activeSelf);
        Assert.Equal("fruits[1].machineBaseContainerSprite", Image("machineBase").sprite.name);
        Assert.Equal("fruits[1].liquidPouringAnimationSprites[3]", Image("liquidPouring_GmaeObjects[3]").sprite.name);
        Assert.Contains("PouringScript animates PouringAnimation", Play("PouringScript.OnStartButtonPress"));
        Assert.True(Find("stopButton").activeSelf);

        // The mask's RectTransform is taken before masking starts so its y can be read later; it
        // is 7 after ten frames and still 7 after completion plus ten more, so completing stops
        // the rise.
        RectTransform mask = Object.FindObjectOfType<PouringScript>().mask.GetComponent<RectTransform>();
        Play("PouringScript.StartMasking", "frames 10");
        Assert.True(Sound("pouringSound").isPlaying);
        Assert.Equal(7, mask.anchoredPosition3D.y, 3);
        Play("PouringScript.OnSceneCompleted", "frames 10");
        Assert.True(Find("nextButton").activeSelf);
        Assert.Equal(7, mask.anchoredPosition3D.y, 3);
        // Once the scene is complete, pressing start again neither animates nor hides the start
        // button.
        Assert.DoesNotContain("animates", Play("PouringScript.OnStartButtonPress"));
        Assert.True(Find("startButton").activeSelf);
    }

    [Fact]
    public void FreezingFogsTheDoorAndCompletes()
    {
        // Freezing reuses the stored shape, so only candyShapes[2] shows, carrying the fruit's
        // shape sprite.
        Choose(2, 3, 1);
        Play("load FreezingScene");
        Assert.True(Find("candyShapes[2]").activeSelf);
        Assert.False(Find("candyShapes[0]").activeSelf);
        Assert.Equal("fruits[1].shapeSprites[2]", Image("candyShapes[2]").sprite.name);
        Assert.Contains("FreezingScript animates FreezingAnimation", Play("FreezingScript.OnStartButtonPress"));
        Assert.Contains("clockSound plays", Play("FreezingScript.PlayClockSound"));
        // The foggy door starts fully transparent and, after ShowFoggyDoor and 30 frames, has
        // faded in to at least 0.4 alpha.
        Assert.Equal(0, Image("foggyDoor").color.a);
        Play("FreezingScript.ShowFoggyDoor", "frames 30");
        Assert.InRange(Image("foggyDoor").color.a, 0.4f, 1f);
        Assert.Contains("fogParticles emits", Play("FreezingScript.OnSceneCompleted"));
        Assert.True(Find("nextButton").activeSelf);
    }

    [Fact]
    public void ChoosingAStickStoresItThenShowsTheCandy()
    {
        Assert.Contains("SelectStick animates StickSelectedAnimation", Play("load StickSelection", "SelectStick.SelectStickType 4"));
        Assert.Equal(4, PlayerPrefs.GetInt(Constants.PLAYER_PREF_STICK_SELECTED_NUMBER));
        Assert.Contains("scene AdOnsScene", Play("SelectStick.OnAnimationComplete"));
    }

    [Fact]
    public void TheFinishedCandyIsEatenWithAFace()
    {
        // All three picks meet here: shape 3 of fruit 2 on stick 4. Changing the face plays a
        // voice clip and sets a face sprite, and only the name prefixes are checked, which leaves
        // the chosen index open.
        Choose(2, 3, 4);
        Play("load AdOnsScene");
        Assert.True(Find("candyShapes[2]").activeSelf);
        Assert.False(Find("candyShapes[0]").activeSelf);
        Assert.Equal("fruits[1].shapeSprites[2]", Image("candyShapes[2]").sprite.name);
        Assert.Equal("stickSprites[3]", Image("stick").sprite.name);
        Assert.Contains("Main Camera plays VoiceSoundsArray[", Play("AdOnsScript.ChaneFaceExpression"));
        Assert.StartsWith("faceExpressionsSprites[", Image("faceExpression").sprite.name);
    }

    [Fact]
    public void BackKeyReturnsToTheSceneBefore()
    {
        Choose(1, 1, 1);
        // Each pair is a scene and the scene its back key loads; Scene1 goes back to
        // CharacterSelection, and Scene4 goes to Scene3 although Scene3 is never loaded here.
        foreach ((string scene, string before) in new[] { ("FruitSelection", "MainMenu"), ("BlenderScene", "FruitSelection"), ("ShapeSelection", "BlenderScene"), ("PouringScene", "ShapeSelection"), ("FreezingScene", "PouringScene"), ("StickSelection", "FreezingScene"), ("AdOnsScene", "StickSelection"), ("Scene1", "CharacterSelection"), ("Scene2", "Scene1"), ("Scene4", "Scene3") })
        {
            Play("load " + scene);
            Assert.Contains("scene " + before, Play("escape"));
        }
    }

    [Fact]
    public void OpacityHandlerFadesOutAndHides()
    {
        // The overlay is partly faded after 10 frames (alpha between 0.5 and 0.9) and hidden by
        // frame 80.
        Choose(1, 1, 1);
        Play("load FreezingScene", "frames 10");
        Assert.InRange(Image("OpacityHandler").color.a, 0.5f, 0.9f);
        Play("frames 70");
        Assert.False(Find("OpacityHandler").activeSelf);
    }

    [Fact]
    public void PulsesReachTheirScaleAndComeBack()
    {
        // Each scale is sampled where a linear ping-pong pulse turns: playButton and scale_itween
        // read 1.2 and 1.1 at frame 40 and are back at 1 by frame 80, and TreeTopLeft reads 1.03
        // at frame 60 and is back at 1 by frame 120. Precision 2 absorbs the float drift from
        // adding 0.02 s per frame.
        Play("load MainMenu", "frames 40");
        Assert.Equal(1.2, Find("playButton").transform.localScale.x, 2);
        Assert.Equal(1.1, Find("scale_itween").transform.localScale.y, 2);
        Play("frames 20");
        Assert.Equal(1.03, Find("TreeTopLeft").transform.localScale.y, 2);
        Play("frames 20");
        Assert.Equal(1, Find("playButton").transform.localScale.x, 2);
        Assert.Equal(1, Find("scale_itween").transform.localScale.y, 2);
        Play("frames 40");
        Assert.Equal(1, Find("TreeTopLeft").transform.localScale.y, 2);
    }

    [Fact]
    public void MaskingScriptRaisesItsMask()
    {
        // Ten frames must raise the MaskingScript mask to y 5.2, compared to three decimals.
        Choose(1, 1, 1);
        Play("load PouringScene", "frames 10");
        Assert.Equal(5.2, Object.FindObjectOfType<MaskingScript>().mask.GetComponent<RectTransform>().anchoredPosition3D.y, 3);
    }

    [Fact]
    public void TheChosenCharacterIsShownWithItsEyesAndKept()
    {
        // Character 1 is the girl and 2 the boy. Each pick must show sprite index number - 1 and
        // the matching eyes, and Scene4 must show the same ones plus that character's sad face,
        // which proves the pick is kept across scenes.
        foreach ((int number, string eyes, string otherEyes, string sadFace) in new[] { (1, "GirlsEyes", "BoyEyes", "GirlSadFace"), (2, "BoyEyes", "GirlsEyes", "BoySadFace") })
        {
            Play("load CharacterSelection", "CharacterSettings.SetCharacter " + number);
            Assert.Equal("characterSprites[" + (number - 1) + "]", Image("character").sprite.name);
            Assert.True(Find(eyes).activeSelf);
            Assert.False(Find(otherEyes).activeSelf);
            Play("load Scene4");
            Assert.Equal("characterSprites[" + (number - 1) + "]", Image("character").sprite.name);
            Assert.True(Find(eyes).activeSelf && Find(sadFace).activeSelf);
            Assert.False(Find(otherEyes).activeSelf);
        }
    }

    [Fact]
    public void BodyCleanSpraysFoamThenTowelsTheDirtAway()
    {
        // Clicking the spray icon twice must leave the spray shown, not toggle it off.
        Play("load Scene1", "BodyCleanSceneScript.OnSprayIconClick", "BodyCleanSceneScript.OnSprayIconClick");
        Assert.True(Find("Spray").activeSelf);
        // With the pointer at (300, 200), touching and dragging for 50 frames plays the spray
        // animation and sound, fades the cleaner layer in to at least 0.3 alpha and holds the
        // spray at y 220, 20 above the pointer.
        string spraying = Play("mouse 300 200", "BodyCleanSceneScript.OnSpray_TouchDown", "BodyCleanSceneScript.OnSpray_Drag", "frames 50");
        Assert.Contains("BodyCleanSceneScript animates SprayAnimation", spraying);
        Assert.True(Sound("SpraySound").isPlaying);
        Assert.InRange(Image("BodyDirtCleaner").color.a, 0.3f, 1f);
        Assert.Equal(220, Find("Spray").transform.position.y);
        // Lifting the touch stops the sound and pauses the animation at speed 0 instead of
        // stopping it; the animation's own completion then hides the spray, plays the sparkle and
        // moves the arrow hint on to index 1.
        Play("BodyCleanSceneScript.OnSpray_TouchUp");
        Assert.False(Sound("SpraySound").isPlaying);
        Assert.Equal(0, Find("BodyCleanSceneScript").GetComponent<Animation>()["SprayAnimation"].speed);
        Assert.Contains("Sparkle animates", Play("SprayAnimationHandler.OnAnimationComplete"));
        Assert.False(Find("Spray").activeSelf);
        Assert.True(Find("ArrowIndicators[1]").activeSelf);
        Play("BodyCleanSceneScript.OnTowelIconClick");
        Assert.True(Find("Towel").activeSelf && Find("HandIndicator").activeSelf);

        // The dirt fades only while the towel touches the body and is dragged: after 100 frames it
        // is part way gone (0.1 to 0.5 alpha) with no next button yet, and after 200 the cleaner
        // is gone, the towel hidden, and a sparkle and a voice clip mark completion.
        Play("CharacterBodyColloisionHandler.OnTriggerEnter2D Towel", "BodyCleanSceneScript.OnTowel_Drag", "frames 100");
        Assert.InRange(Image("BodyDirt").color.a, 0.1f, 0.5f);
        Assert.False(Find("NextButton").activeSelf);
        string done = Play("frames 100");
        Assert.InRange(Image("BodyDirtCleaner").color.a, 0f, 0.1f);
        Assert.True(Find("NextButton").activeSelf);
        Assert.False(Find("Towel").activeSelf);
        Assert.Contains("Sparkle animates", done);
        Assert.Contains("Main Camera plays VoiceSoundsArray[", done);
    }

    [Fact]
    public void FaceCleanWipesTheFaceDirtAway()
    {
        // Scene2 runs the same spray and towel steps through the body cleaning script, which must
        // clear FaceDirt and its cleaner layer within 200 towel frames.
        Play("load Scene2", "BodyCleanSceneScript.OnSprayIconClick", "mouse 300 200", "BodyCleanSceneScript.OnSpray_TouchDown", "frames 50", "BodyCleanSceneScript.OnSpray_TouchUp", "SprayAnimationHandler.OnAnimationComplete", "BodyCleanSceneScript.OnTowelIconClick");
        Assert.True(Find("Towel").activeSelf);
        Assert.InRange(Image("FaceDirtCleaner").color.a, 0.3f, 1f);
        Play("CharacterBodyColloisionHandler.OnTriggerEnter2D Towel", "BodyCleanSceneScript.OnTowel_Drag", "frames 200");
        Assert.InRange(Image("FaceDirt").color.a, 0f, 0.1f);
        Assert.InRange(Image("FaceDirtCleaner").color.a, 0f, 0.1f);
        Assert.True(Find("NextButton").activeSelf);
    }

    [Fact]
    public void TowelOffTheBodyOrNotDraggedCleansNothing()
    {
        // Calling the spray completion directly skips the spraying, so the towel is ready with no
        // foam applied.
        Play("load Scene1", "BodyCleanSceneScript.OnSprayIconClick", "SprayAnimationHandler.OnAnimationComplete", "BodyCleanSceneScript.OnTowelIconClick", "mouse 300 200");
        // In each of three cases BodyDirt must stay at full alpha over 50 frames: contact from the
        // Spray object instead of the towel, entering and then leaving the body, and ending the
        // drag while touching.
        Play("CharacterBodyColloisionHandler.OnTriggerEnter2D Spray", "BodyCleanSceneScript.OnTowel_Drag", "frames 50");
        Assert.Equal(1, Image("BodyDirt").color.a);
        Play("CharacterBodyColloisionHandler.OnTriggerEnter2D Towel", "CharacterBodyColloisionHandler.OnTriggerExit2D Towel", "frames 50");
        Assert.Equal(1, Image("BodyDirt").color.a);
        Play("CharacterBodyColloisionHandler.OnTriggerEnter2D Towel", "BodyCleanSceneScript.OnTowel_EndDrag", "frames 50");
        Assert.Equal(1, Image("BodyDirt").color.a);
    }

    [Fact]
    public void CheckupTakesTheTemperatureThenListensToTheHeart()
    {
        // Character 2 is picked so the boy's sad face exists in Scene4. Clicking the thermometer
        // icon twice keeps the tool shown and moves the arrow hint from index 0 to 1.
        Play("load CharacterSelection", "CharacterSettings.SetCharacter 2", "load Scene4", "BodyCheckupSceneScript.OnThermometerIconClick", "BodyCheckupSceneScript.OnThermometerIconClick");
        Assert.True(Find("Thermometer").activeSelf && Find("ArrowIndicators[1]").activeSelf);
        Assert.False(Find("ArrowIndicators[0]").activeSelf);
        Play("BodyCheckupSceneScript.OnSthetoscopeIconClick");
        Assert.True(Find("Sthetoscope").activeSelf && Find("HeartMeter").activeSelf);
        // Touching and dragging with the pointer at (300, 400) plays the checkup animation and the
        // heartbeat while the source named audioSource is muted to volume 0; lifting the touch
        // pauses the animation at speed 0 and restores volume 1.
        Assert.Contains("BodyCheckupSceneScript animates CheckupAnimation", Play("mouse 300 400", "BodyCheckupSceneScript.OnSthetoscope_TouchDown", "BodyCheckupSceneScript.OnSthetoscope_Drag"));
        Assert.True(Sound("HeatBeatSound").isPlaying);
        Assert.Equal(0, Sound("audioSource").volume);
        Assert.Equal(250, Find("Sthetoscope").transform.position.y);
        Play("BodyCheckupSceneScript.OnSthetoscope_TouchUp");
        Assert.False(Sound("HeatBeatSound").isPlaying);
        Assert.Equal(0, Find("BodyCheckupSceneScript").GetComponent<Animation>()["CheckupAnimation"].speed);
        Assert.Equal(1, Sound("audioSource").volume);

        // Completion shows the next button, plays a voice clip and hides the stethoscope and the
        // sad face, and the heartbeat must stay stopped even with a touch-down just before it.
        string done = Play("BodyCheckupSceneScript.OnSthetoscope_TouchDown", "BodyCheckupSceneScript.SceneCompleted");
        Assert.True(Find("NextButton").activeSelf);
        Assert.Contains("Main Camera plays VoiceSoundsArray[", done);
        Assert.False(Find("Sthetoscope").activeSelf || Find("BoySadFace").activeSelf);
        Assert.False(Sound("HeatBeatSound").isPlaying);
    }

    [Fact]
    public void StethoscopeBeforeThermometerDoesNothing()
    {
        // Without the thermometer step first, the stethoscope icon shows neither the tool nor the
        // heart meter.
        Play("load Scene4", "BodyCheckupSceneScript.OnSthetoscopeIconClick");
        Assert.False(Find("Sthetoscope").activeSelf || Find("HeartMeter").activeSelf);
    }
}
