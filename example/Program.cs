// The engine's part, and no more: loads the main scene's objects, runs frames, taps and presses as a player
// would, and lets the car reach the finish as the physics would. The game prints what it does.
using System;
using System.Linq;
using Assets.Code;
using Assets.Code.DI.Loaded;
using Assets.Code.Screens.Coins;
using Assets.Code.Screens.Forwarded;
using Assets.Code.Screens.PlayUI;
using Assets.Code.Screens.ScreenElements;
using UnityEngine;

// LevelSelectPanelBase numbers these from 1 in array order, so tapping levelButtons[0] asks for
// level 1.
var levelButtons = new[] { new GameObject("Level 1"), new GameObject("Level 2") };
// Fills the panel's serialized levelButtons field; the panel's Awake subscribes to every entry in
// it.
var levelSelect = StandIn.load<LevelSelectScreenAdvanced>("Level Select", s =>
  StandIn.set(s.transform.FindChild("levelSelectPanel").gameObject.GetComponent<LevelSelectPanelBase>(), "levelButtons", levelButtons));
var levelFinished = StandIn.load<LevelFinishedScreenWithCoins>("Level Finished");
var playUI = StandIn.load<TrainsPlayUI>("Play UI");
// Later passed together with the car's collider to simulate the car reaching the finish.
var finishLine = new GameObject("Finish") { tag = SRTags.Finish }.AddComponent<Collider2D>();
// Main.Start reads levelSelectScreenPrefab, finishScreenPrefab and playUIPrefab to build its
// screens, so all three are set here.
var main = StandIn.load<Main>("Main", m => {
  var world = m.transform.FindChild("world").gameObject.GetComponent<WorldBinding>();
  StandIn.set(world, "_prefix", "Desert");
  world.cars = new CarSprites[0];
  world.levelSelectScreenPrefab = levelSelect;
  world.finishScreenPrefab = levelFinished;
  world.playUIPrefab = playUI;
  // Main.Start passes this sound to the level-finished screen's createScreen.
  StandIn.set(m, "coinCollectSound", new Audio());
});
var car = main.transform.FindChild("world").FindChild("carPhysics").gameObject.GetComponent<BaseCar>();

// Runs whole 0.02 s steps, rounded to the nearest count: 3 s gives 150 steps, 0.1 s gives 5 and
// 1.1 s gives 55.
void frames(float seconds) {
  for (var i = 0; i < Mathf.RoundToInt(seconds / 0.02f); i++) StandIn.frame();
}
void tap(GameObject go, string what) {
  Console.WriteLine($"> tap {what}");
  StandIn.click(go);
}

// Gives Main's loading coroutine the frame it waits before it switches to level select.
frames(0.1f);
tap(levelButtons[0], "level 1");
tap(levelSelect.transform.FindChild("levelInfoPanel").FindChild("_playButton").gameObject, "Play");
Console.WriteLine("> hold gas for 3 s");
StandIn.hold(KeyCode.RightArrow, true);
frames(3);
// The key is released before printing, so the speed shown is what 3 s of gas reached.
StandIn.hold(KeyCode.RightArrow, false);
Console.WriteLine($"  car at x {car.transform.position.x:0.0}, speed {car.body.velocity.magnitude:0.0}, " +
                  $"speedometer {playUI.transform.FindChild("speedometer").gameObject.GetComponent<Assets.Code.UI.SpeedometerBinding>().targetPercentage:0.00}");
Console.WriteLine("> the car reaches the finish line");
// PlayScreen ends the level as won through car.onFinish, and Main then shows the level-finished
// screen.
StandIn.trigger(car.GetComponent<Collider2D>(), finishLine);
frames(1.1f);
Console.WriteLine("> back while the prize box animates");
StandIn.press(KeyCode.Escape);
frames(0.1f);
// The printed name shows whether the back press was taken while the box animated.
Console.WriteLine($"  still on {main.screen.baseScreenName}");
var box = levelFinished.transform.FindChild("winningsBox").gameObject.GetComponent<WinningsBox>();
tap(levelFinished.transform.FindChild("box").gameObject, "the prize box");
frames(2);
Console.WriteLine($"  the box counted {box.coinAmountText.text} coins");
frames(1);
// The wallet and pool are read 6 s later. A coin returns to the pool only after it lands, so the
// pool count is the number that reached the counter.
tap(box.doubleCoins.gameObject, "double coins (video)");
frames(6);
Console.WriteLine($"  wallet: {main.gameCoins.coins} coins; " +
                  $"{levelFinished.transform.FindChild("coinPool").gameObject.GetComponent<CoinPool>().pool.Count} coins flew to the counter; " +
                  $"buttons shown: {levelFinished.transform.FindChild("buttons").gameObject.activeSelf}");
Console.WriteLine("> back");
// Goes through Main.Update again, first asking the level-finished screen's handleBack.
StandIn.press(KeyCode.Escape);
frames(0.1f);
Console.WriteLine($"Now on {main.screen.baseScreenName}, wallet {main.gameCoins.coins} coins");
