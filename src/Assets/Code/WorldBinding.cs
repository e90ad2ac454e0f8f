/*
 * A Unity component that holds one world's settings: its identity strings, camera and gravity
 * values, screen prefabs, text styles, sprites, audio groups, cars and level achievements. The
 * level count and scene names come from the optional block-built level list when it has a value,
 * and otherwise from a serialized count and generated level labels. Achievement entries carry a
 * placeholder level number until init parses it from their scene names, so init must run in
 * advanced mode before getAchievements can match anything. OnValidate passes validation on to the
 * IAP data and makes sure at least one car sprite type exists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Assets.Code.Models;
using Assets.Code.Screens.Forwarded;
using Assets.Code.UI;
using com.beltelor.LORVARELGame.Purchases;
using com.beltelor.LORVARELGame.unity_serialization;
using com.beltelor.LORVARELLib.Data;
using com.beltelor.LORVARELLib.Extensions;
using com.beltelor.LORVARELLib.Functional;
using com.beltelor.LORVARELLib.Logger;
using com.beltelor.LORVARELLib.Components.Interfaces;
using AdvancedInspector;
using Assets.Code.Daily;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Serialization;
using JetBrains.Annotations;

namespace Assets.Code {
  [AdvancedInspector(true)]
  public class WorldBinding : MonoBehaviour, IMB_OnValidate {
    private const string GROUP_SOUNDS = "Sounds";

    [SerializeField, Inspect(InspectorLevel.Advanced), Help(HelpType.Error, 
      "This should never be changed after first release.")] 
    private string _prefix;
    [SerializeField] private bool useCustomSceneName;
    [SerializeField, Inspect("customSceneNameEnabled")] 
    private string _sceneName;
    [Inspect, ReadOnly, Help(HelpType.Info, 
      "Prefix can be edited in advanced mode.\n" + 
      "It is used in Batch offers, analytics and playerPrefs."
    )] public string prefix { get { return _prefix; }}
    /// <summary>
    /// Referenced by name from the Inspect attribute on _sceneName, so that field only shows in the
    /// inspector while the custom name toggle is on.
    /// </summary>
    private bool customSceneNameEnabled => useCustomSceneName;
    [Inspect, ReadOnly] 
    public string sceneName => useCustomSceneName ? _sceneName : prefix;

    [SerializeField]
    private Vector3 _cameraOffset = new Vector3(7, 0, 0);
    public Vector3 cameraOffset => _cameraOffset;
    public float carZ = 0;
    public float gravity = -15;
    
    [Serializable]
    public class LevelsFromBlocksOpt : UnityOption<LevelsFromBlocks> {}

    [Serializable]
    public class LevelFromBlocks {
      [Serializable]
      public class BlockData {
        [Expandable(AlwaysExpanded = true)] public RuntimeSceneRef scene;
        public Vector2 offset;
        private BlockData() {}

        public BlockData(RuntimeSceneRef scene, Vector2 offset = default(Vector2)) {
          this.scene = scene;
          this.offset = offset;
        }
      }

      [Expandable(AlwaysExpanded = true), Collection(AlwaysExpanded = true)] public BlockData[] blocks;

      private LevelFromBlocks() {}
      public LevelFromBlocks(BlockData[] blocks) { this.blocks = blocks; }
    }

    [Serializable]
    public class LevelsFromBlocks {
      [SerializeField] 
      private int levelsToGenerate = 12;
      [SerializeField] private int blocksPerLevel = 6;
      [SerializeField] private RuntimeFolderRef normalBlocksFolder;
      [SerializeField] private RuntimeFolderRef finishBlocksFolder;
      public RuntimeSceneRef worldDataScene;
      [Collection(AlwaysExpanded = true)] public LevelFromBlocks[] levels;
    }

    public bool advancedMode = false;
    public bool alwaysUnlocked = false;
    [UnityEngine.Serialization.FormerlySerializedAs("numberOfLevels")] 
    [SerializeField] private int _numberOfLevels = 12;
    public float initialCameraZoom = -28.3f;
    public float cameraSpeedZoom = 0.3f;
    public float cameraZoomChangeSpeed = 5f;
    public float cameraMoveChangeSpeed = 100000f;
    public float cameraFarClip = 1210f;

    public WorldBinding.LevelsFromBlocksOpt levelsFromBlocks;
    public WorldCarType[] carSpriteTypes;
    public IAP iapData;

    [SerializeField, NotNull] private NotificationTextsLists localNotificationTexts;

    [AdvancedInspector.Inspect, JetBrains.Annotations.UsedImplicitly]
    void inspectorPrintTitleToConsole() {
      // Logs the object name and the title of the IAP default language listing to check which
      // world an asset is.
      Log.info($"world: {name}, title: {iapData.defaultLanguageListing.title}");
    }

    /// <summary>
    /// Being a property, the random pick runs again on each read, so two reads can return different
    /// texts.
    /// </summary>
    public NotificationTexts notificationTexts =>
      localNotificationTexts.randomLocalNotificationText(
        "New world unlocked!", "Click on me and see it now."
      );

    public LevelFinishedScreenBase finishScreenPrefab;
    public LevelSelectScreen levelSelectScreenPrefab;
    public CarSelectScreenBase carSelectScreenPrefab;
    public Screens.PlayUI.PlayUI playUIPrefab;

    [SerializeField, Help(HelpType.Info, "If this is set, players have health in game.")] 
    private UnityOptionInt _playerStartingHp;
    /**
     * If 0 or less, set to 1.
     **/
    public Option<uint> playerStartingHp {
      get {
        // An unset option stays empty; a set value below 1 is logged as an error and replaced by
        // 1, e.g. 0 or -5 give 1u while 3 gives 3u.
        return _playerStartingHp.value.map(hp => {
          if (hp >= 1) return (uint) hp;
          else {
            Log.error($"{nameof(playerStartingHp)} for {name} is less than 1!");
            return 1u;
          }
        });
      }
    }

    [FormerlySerializedAs("worldTextStyle")] public GraphicStyle worldButtonTextStyle;
    [FormerlySerializedAs("levelFinishStyle")] public GraphicStyle levelFinishTopStyle;
    [FormerlySerializedAs("levelButtonStyle")]
    [FormerlySerializedAs("levelButtonMiddleStyle")] public GraphicStyle levelFinishMiddleStyle;
    [FormerlySerializedAs("LBTextStyle")]
    [FormerlySerializedAs("LevelNumberStyle")] public GraphicStyle levelNumberStyle;
    [FormerlySerializedAs("lockColor")] public Color worldButtonLockEffectColor;

    public Color tiltControlsColor;

    public UnityEngine.Sprite levelButtonImage;
    public UnityEngine.Sprite worldButton;
    public Sprite playIcon;
    public Sprite optionalPlayIconWorldSelect;
    public Sprite lockIcon;
    [Header("Optional")]
    public Sprite lockIconLevelSelect;

    /// <summary>
    /// Uses Unity's object truth test, so an unassigned world-select icon falls back to the shared
    /// playIcon.
    /// </summary>
    public Sprite worldSelectPlayIcon => 
      optionalPlayIconWorldSelect ? 
        optionalPlayIconWorldSelect : 
        playIcon;

    [AdvancedInspector.Group(GROUP_SOUNDS)] public AudioMixerGroup backgroundAudioGroup;
    [AdvancedInspector.Group(GROUP_SOUNDS)] [SerializeField] private AudioMixerSnapshot _defaultAMSnapshot;

    public Ferr2DT_TerrainMaterial terrain;

    public CarSprites[] cars;
    [FormerlySerializedAs("customCar")] public BaseCar carPhysics;

    public WorldBackgroundBinding backgroundEither;

    public Option<AudioMixerSnapshot> defaultAMSnapshot => 
      _defaultAMSnapshot.opt();

    [SerializeField, Inspect("isAdvanced")]
    private List<LevelAchievments> achievements;

    private bool isAdvanced => advancedMode;

    [SerializeField] private int levelIndexOffset;

    /// <summary>
    /// The block-built list wins when present: with 8 generated levels this returns 8 whatever
    /// _numberOfLevels holds.
    /// </summary>
    public int numberOfLevels =>
      levelsFromBlocks.value.map(lb => lb.levels.Length).getOrElse(() =>
        _numberOfLevels
      );

    /// <summary>
    /// Matches on the level number each entry got in init; entries not yet initialised still hold
    /// -2 and never match, and a miss logs a warning and returns a fresh empty entry.
    /// </summary>
    public LevelAchievments getAchievements(LevelId levelId) =>
      achievements.find(a => a.levelNumber == (LevelNumber) levelId).getOrElse(() => {
        Log.warn($"No achievements for {levelId}!");
        return new LevelAchievments();
      });

    /// <summary>
    /// The offset shifts the shown number only, e.g. scene name "Desert", level 2 and offset 10
    /// give "Desert Level 12".
    /// </summary>
    public string getLevelLabel(LevelNumber level) =>
      $"{sceneName} Level {level.value + levelIndexOffset}";

    /**
     * Labels only, no scene names!
     **/
    public List<string> getAllLevelLabels() {
      var list = new List<string>();
      // Level numbers are 1-based and inclusive; a count of 0 or less yields an empty list.
      for (var i = 1; i <= numberOfLevels; i++) {
        list.Add(getLevelLabel(new LevelNumber(i)));
      }
      return list;
    }

    /// <summary>
    /// In block mode every block scene plus the world data scene is listed once, duplicates removed
    /// by name; without it the level labels stand in as scene names.
    /// </summary>
    public IEnumerable<string> getAllSceneNames() =>
      levelsFromBlocks.value.map(lb => 
        lb.levels
        .SelectMany(l => l.blocks.Select(b => b.scene))
        .Concat(lb.worldDataScene)
        .Select(sceneRef => sceneRef.sceneName)
        .Distinct()
      ).getOrElse(getAllLevelLabels);

    public void init() {
      if (isAdvanced) {
        foreach (var levelAchievments in achievements) {
          levelAchievments.init();
        }
      }
    }

    public void OnValidate() {
      iapData.onValidate();
      // A null or empty array becomes a one-element array holding a default WorldCarType.
      if ((carSpriteTypes?.Length ?? 0) == 0) {
        carSpriteTypes = new WorldCarType[1];
      }
    }

    [Serializable]
    [AdvancedInspector(true)]
    public class Achievment {
      public AchievementType type;
      [Inspect("hasValue")] public int value;
      /// <summary>
      /// Stars carry no number, so the value is hidden in the inspector and in ToString, giving
      /// "[STAR]" but "[TIME: 30]".
      /// </summary>
      private bool hasValue => type != AchievementType.STAR;

      public override string ToString() {
        var v = hasValue ? $": {value}" : "";
        return $"[{type}{v}]";
      }

      public string description() {
        // Plural suffix only for values above 1: "Do 1 Backflip" versus "Do 3 Backflips"; an
        // unhandled type throws.
        var s = value > 1 ? "s" : "";
        switch (type) {
        case AchievementType.TIME:
          return $"Complete level in {LevelFinishedScreenAdvanced.Init.timeFormat(value, false)}";
        case AchievementType.STAR:
          return "Find special star";
        case AchievementType.BACKFLIPS:
          return $"Do {value} Backflip{s}";
        case AchievementType.FRONTFLIPS:
          return $"Do {value} Frontflip{s}";
        default:
          throw new ArgumentOutOfRangeException();
        }
      }
    }
    
    [Serializable]
    [Expandable(AlwaysExpanded = true)]
    public class LevelAchievments {
      [DisplayAsParent]
      public RuntimeSceneRef sceneRef;
      /// <summary>
      /// -2 marks an entry not yet initialised; parseLevelNumber gives -1 for an empty scene name.
      /// </summary>
      public LevelNumber levelNumber { get; set; } = new LevelNumber(-2);

      [DisplayAsParent(false)] public Achievment achievement1 = new Achievment();
      [DisplayAsParent(false)] public Achievment achievement2 = new Achievment();

      public void init() {
        levelNumber = parseLevelNumber();
      }

      /// <summary>
      /// Takes the last space-separated token of the scene name, e.g. "Desert Level 7" gives 7; a
      /// last token that is not an integer makes Int32.Parse throw.
      /// </summary>
      private LevelNumber parseLevelNumber() =>
        new LevelNumber(sceneRef.sceneName.isEmpty() ? -1 :
          Int32.Parse(sceneRef.sceneName.Split(' ').Last()));

      /// <summary>
      /// Parses the scene name afresh instead of reading levelNumber, so the printed number is
      /// right even before init.
      /// </summary>
      public override string ToString() => 
        $"Level: [{parseLevelNumber()}], 1: {achievement1}, 2: {achievement2}";
    }

    public enum AchievementType {
      TIME, STAR, BACKFLIPS, FRONTFLIPS
    }
  }
}
