/*
 * Static configuration: DataField entries for service settings, local preferences and per-stage
 * values, plus path and scoring constants. LocalSettingFields names the settings that
 * LocalSettingUtil.StoreSettings copies from a Hashtable.
 */
using System.Collections.Generic;
using UnityEngine;

public class Settings : ServiceManager.BaseSettings
{
    // SETTINGS
    public static DataField Property1 = new DataField("property1", string.Empty);
    /// <summary>
    /// Property2 is not listed in LocalSettingFields, so StoreSettings never sets it. The array
    /// must stay below these fields, because static initializers run in textual order and an
    /// earlier array would capture null entries.
    /// </summary>
    public static DataField Property2 = new DataField("property2", string.Empty);
    // END SETTINGS

    public static DataField[] LocalSettingFields = new DataField[]
    {
        Property1
    };

    public static class Vars
    {
        /// <summary>
        /// This field is not readonly, so it can be changed at run time.
        /// </summary>
        public static int OppoLevel = 0;

        public static readonly Vector3 BallDefaultPos = new Vector3(0, 0.16f, -15);

        /// <summary>
        /// Holds eight pairs of goal counts in the order shown by the trailing labels; for example,
        /// QF1 is 2 and 0. readonly fixes only the list reference, so the list and its arrays can
        /// still be changed.
        /// </summary>
        public static readonly List<int[]> SimulatedResult = new List<int[]>
        {
            new int[] {2, 0},  // QF1
            new int[] {3, 1},  // QF2
            new int[] {4, 2},  // QF3
            new int[] {5, 3},  // QF4
            new int[] {5, 4},  // SF1
            new int[] {7, 6},  // SF2
            new int[] {9, 8},  // FL
            new int[] {11, 10} // ALL-STAR
        };
    }
     
    public static class Local
    {
        /// <summary>
        /// Each DataField pairs a storage key with the default value given here.
        /// </summary>
        public static DataField IsSoundOn = new DataField("local_is_sound_on", true);
        public static DataField SoundVolume = new DataField("local_sound_volume", 1f);

        public static DataField IsMusicOn = new DataField("local_is_music_on", true);
        public static DataField MusicVolume = new DataField("local_music_volume", 1f);

        public static DataField IsLanguageSelected = new DataField("is_language_selected", false);
        public static DataField SelectedLanguage = new DataField("selected_language", string.Empty);

        public static DataField IsMatchSimulated = new DataField("is_match_simulated", false);
        public static DataField IsHumanAlwaysWin = new DataField("is_human_always_win", false);
        public static DataField IsKeeperNeverStupid = new DataField("is_keeper_never_stupid", false);

        public static DataField IsFirstTime = new DataField("is_first_time", true);
        /// <summary>
        /// The key string, not the field name, is what this field is stored under.
        /// </summary>
        public static DataField IsGuideShowed = new DataField("is_ads_showed", false);
    }

    public static class Constants
    {
        public const string TournamentDataPath = "Data/tournaments";
        public const string TeamDataPath = "Data/teams";
        /// <summary>
        /// The trailing slash lets callers append a team Id directly, giving "Textures/Flags/" plus
        /// the id as a Resources path.
        /// </summary>
        public const string FlagsPath = "Textures/Flags/";

        public const string LanguageDataPath = "Language/language-data-";
        public const string LanguageList = "Language/language-list";

        public const int TotalTurn = 5;

        /// <summary>
        /// These are const values, so they are compiled into every call site.
        /// </summary>
        public const int GainScoreFromGoal = 2;
        public const int GainScoreFromSave = 2;
        public const int GainScoreFromCompletingAllStages = 10;
        public const int GainScoreFromWinningAllStarMatch = 10;

        public const int GainCupFromCompletingAllStages = 1;

        public const int DelayTimeBeforeShootByBot = 1;

        public const string HintName = "Hint";
    }
}
