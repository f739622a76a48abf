/*
 * Main fixes the screen at 1280 by 720, registers the scene builders, loads scene 0 and then feeds
 * Step one tap at a time. Step runs the tap, plays three frames and reports differences against
 * what the previous Step saw, kept in shownBefore and adsBefore. After PlayButton, Main plays
 * single frames until loadedLevel leaves 0. Later taps reach the arcade objects through Scenes'
 * static fields, which are refilled when that scene is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the main menu, taps through to arcade 1 and back as a player
/// would, and after each step prints what changed on screen and in the saved state.
/// </summary>
public static class Program
{
    /// <summary>
    /// The first Step compares against this empty set, so it lists every shown object as added.
    /// </summary>
    static HashSet<string> shownBefore = new HashSet<string>();
    static int adsBefore;

    public static void Main()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Scenes.Register();
        Host.Load(0);
        Step("start", () => { });
        Step("PlayGame", () => Scenes.menu.PlayGame());
        Step("StoreToModeSelection", () => Scenes.menu.StoreToModeSelection());
        Step("ArcadeLEVELfunc", () => Scenes.menu.ArcadeLEVELfunc());
        Step("NextModeSelection", () => Scenes.menu.NextModeSelection());
        Step("Arcade1Func", () => Scenes.menu.Arcade1Func());
        Scenes.menu.PlayButton();
        var bar = Scenes.menu.LoadingBarFG.transform;
        // Each frame prints the bar's x scale, or "loaded" on the frame the level changes.
        while (Application.loadedLevel == 0)
        {
            Host.Frame();
            Console.WriteLine(Application.loadedLevel == 0 ? $"  loading bar {bar.localScale.x:F2}" : "  loaded");
        }
        // An empty tap that reports the arcade scene against the menu's last report.
        Step("PlayButton", () => { });
        Step("StoreBtnFunc", () => Scenes.game.StoreBtnFunc());
        Step("storeBows", () => Scenes.store.storeBows());
        Step("RightBtnFunc", () => Scenes.store.RightBtnFunc());
        Console.WriteLine($"  store shows {Scenes.store.arrowbowText.text} for {Scenes.store.priceText.text} coins");
        Step("Buy", () => Scenes.store.Buy());
        Step("backFunc", () => Scenes.store.backFunc());
        Step("mapPickUp", () => Scenes.map.mapPickUp());
        Step("next", () => Scenes.game.next());
        Step("menu", () => Scenes.game.menu());
    }

    static void Step(string name, Action tap)
    {
        tap();
        // Three frames let a level asked for during the tap load at the end of the first frame and
        // its new behaviours get Start in the second.
        Host.Frame(3);
        var shown = new HashSet<string>(Host.Shown());
        var keys = new[] { "Arcade2", "Arcade3", "Arcade4", "Arcade5", "ActionMode", "DefenceMode", "HuntingMode" }
            .Where(k => PlayerPrefs.GetString(k) == "true");
        Console.WriteLine($"{name}: scene {Application.loadedLevel}, coins {StatsControl.noOfCoins}, arrows {StatsControl.noOfArrows}, unlocked [{string.Join(" ", keys)}]");
        Console.WriteLine($"  shown +[{string.Join(" ", shown.Except(shownBefore))}] -[{string.Join(" ", shownBefore.Except(shown))}]");
        // requests only grows, so skipping the count seen last time leaves just this step's
        // requests.
        Console.WriteLine($"  ads asked for [{string.Join(" ", AdsManager.requests.Skip(adsBefore))}]");
        shownBefore = shown;
        adsBefore = AdsManager.requests.Count;
    }
}
