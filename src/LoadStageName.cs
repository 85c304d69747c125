/*
 * Keeps one object alive across scene loads that remembers the chosen stage: a data file name, a
 * theme number and a stage number. It also fills a result screen's three Text labels with a clear
 * label and that stage's two achievement conditions. Awake makes the first instance the shared one
 * that Call() returns, destroys any later copy, and marks the survivor persistent. SetLoadFileName
 * must run before AchieveText so that StageNumber holds the chosen stage; otherwise it stays 0 and
 * no condition text is written. AchieveText picks its strings by language, then by the current
 * theme of a StageSelect, then by StageNumber, all from hard-coded nested switches.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadStageName : MonoBehaviour
{
    /// <summary>
    /// Written only by the first Awake and cleared on quit, so it is null before any instance has
    /// woken and again during shutdown.
    /// </summary>
    private static LoadStageName instance = null; // 싱글톤을 위한 객체

    /// <summary>
    /// Stored by SetLoadFileName so other code can read it through Call(); nothing in this class
    /// reads it after storing it.
    /// </summary>
    public string LoadDataFileName;
    /// <summary>
    /// Filled by SetLoadFileName, but AchieveText never reads it and takes the theme from
    /// stageSelect.CurTheme instead. If the two are set separately, the conditions shown follow
    /// CurTheme.
    /// </summary>
    public int ThemeNumber;
    /// <summary>
    /// Stage index within a theme, starting at 1. AchieveText has cases only for 1 through 20, so
    /// any other value, including the default 0, leaves the two condition labels unchanged.
    /// </summary>
    public int StageNumber;
    /// <summary>
    /// StageSelect reference found in Awake and looked up again at the start of AchieveText; only
    /// its CurTheme is read here.
    /// </summary>
    StageSelect stageSelect;
    
    /// <summary>
    /// Public flag that this class neither reads nor writes; other code can reach it through
    /// Call().
    /// </summary>
    public bool ToStageSelct_SetTheme;
    
    /// <summary>
    /// Gives other scripts the shared instance without a scene search. It returns null before any
    /// LoadStageName has run Awake and after OnApplicationQuit has cleared it.
    /// </summary>
    public static LoadStageName Call() //외부에서도 인스턴스 참조 할수있게 하기위해
    {
        return instance;
    }

    //----------테마별 폰트 리스트-------
    public Font[] FontArray;
    //----------테마별 폰트 리스트-------

    private void Awake()
    {
        // The first instance to wake claims the shared slot. Any later copy, such as one in a
        // scene loaded afterwards, destroys its whole GameObject, so only one stored selection
        // exists at a time.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so this return is what stops the
            // duplicate from marking itself persistent and searching for StageSelect in the
            // meantime.
            return;
        }

        // Keeps the surviving instance, and the stage it stores, through scene changes. Without
        // this, the selection set on one screen would be gone when the next scene loads.
        DontDestroyOnLoad(this);

        // Is null if no StageSelect exists in the scene where this object wakes; AchieveText
        // searches again before it reads the theme.
        stageSelect = FindObjectOfType<StageSelect>();
    }

    /// <summary>
    /// Stores all three selection values in one call and checks none of them. A StageNumber outside
    /// 1 to 20 only shows up later, as condition labels that AchieveText leaves unchanged.
    /// </summary>
    public void SetLoadFileName(string _fileName, int _ThemeNum, int _StageNum)
    {
        LoadDataFileName = _fileName;
        ThemeNumber = _ThemeNum;
        StageNumber = _StageNum;
    }


    /// <summary>
    /// Clearing the static here makes Call() return null while the application shuts down, rather
    /// than an object that Unity is tearing down.
    /// </summary>
    private void OnApplicationQuit()
    {
        instance = null;
    }

    /// <summary>
    /// Writes the clear label into the first Text and the stage's two conditions into the second
    /// and third. For example, with English, CurTheme _Theme_2 and StageNumber 2, the labels become
    /// "Stage Clear", "2 or less hit" and a two-line jump limit of one. If the theme or stage
    /// matches no case, only the first label changes. All three Text arguments must be non-null,
    /// because each is written without a check.
    /// </summary>
    public void AchieveText(Text _AchieveText1, Text _AchieveText2, Text _AchieveText3)
    {
        // When the current scenes hold no StageSelect, the reference cached earlier is kept. A
        // StageSelect therefore has to have been found at least once, either here or in Awake,
        // before CurTheme is read below.
        if (FindObjectOfType<StageSelect>() != null)
        {
            stageSelect = FindObjectOfType<StageSelect>();
        }

        // Only the exact, case-sensitive value "English" picks English text, and any other
        // language value picks the Korean branch. Language must be non-null, because Equals is
        // called on it.
        if (GameInfo.savedata.Language.Equals("English"))
        {
            // The clear label is written before the theme switch, so it changes even when theme or
            // stage matches no case.
            _AchieveText1.text = "Stage Clear";
            // A CurTheme value other than the five themes listed skips every inner switch and
            // leaves both condition labels untouched.
            switch (stageSelect.CurTheme)
            {
                // In theme 1, stages 1 to 11 each pair a combo minimum with a second goal. From
                // stage 12 on, the first goal is a hit limit that tightens from 3 (stages 12 and
                // 13) to 2 (14 and 15) to 1 (16 to 20).
                case StageSelect.ThemeUI._Theme_1:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "Combo 25 or more";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 2:
                            _AchieveText2.text = "Combo 18 or more";
                            // Strings that contain \n break the condition onto two lines inside
                            // the label; the same texts appear in both forms across stages.
                            _AchieveText3.text = "Clear to jump 9\nor less";
                            break;
                        case 3:
                            _AchieveText2.text = "Combo 25 or more";
                            _AchieveText3.text = "Clear to jump 9\nor less";
                            break;
                        case 4:
                            _AchieveText2.text = "Combo 11 or more";
                            // Stages 4 and 5 ask for a minimum number of Invincible uses rather
                            // than a limit, and they differ only in their combo threshold, 11
                            // against 55.
                            _AchieveText3.text = "Invincible\n3 times or more";
                            break;
                        case 5:
                            _AchieveText2.text = "Combo 55 or more";
                            _AchieveText3.text = "Invincible\n3 times or more";
                            break;
                        case 6:
                            _AchieveText2.text = "Combo 25 or more";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 7:
                            _AchieveText2.text = "Combo 30 or more";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 8:
                            _AchieveText2.text = "Combo 40 or more";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 9:
                            _AchieveText2.text = "Combo 25 or more";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 10:
                            _AchieveText2.text = "Combo 25 or more";
                            // Stage 10 is the first theme 1 stage with a hearts-remaining goal;
                            // stages 12 to 18 keep using it alongside a hit limit.
                            _AchieveText3.text = "Remain two or\nmore hearts";
                            break;
                        case 11:
                            _AchieveText2.text = "Combo 45 or more";
                            _AchieveText3.text = "2 or less hit";
                            break;
                        case 12:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Remain two or\nmore hearts";
                            break;
                        case 13:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Remain one or\nmore hearts";
                            break;
                        case 14:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Remain one or\nmore hearts";
                            break;
                        case 15:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Remain one or\nmore hearts";
                            break;
                        case 16:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "Remain two or\nmore hearts";
                            break;
                        case 17:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "Remain two or\nmore hearts";
                            break;
                        case 18:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "Remain two or\nmore hearts";
                            break;
                        case 19:
                            _AchieveText2.text = "1 or less hit";
                            // Stage 19 tightens the second goal to no hits at all, the strictest
                            // hit goal in theme 1; stage 20 swaps that goal for not using
                            // Invincible.
                            _AchieveText3.text = "No hit";
                            break;
                        case 20:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                    }
                    // Each theme case needs its own break, because C# does not allow control to
                    // fall from one case section into the next.
                    break;

                // Theme 2 adds jump limits, at most one jump in stage 2 and five in stage 3, and
                // colour bans in stages 5, 13 and 16. Stage 16 bans two colours, one per label.
                case StageSelect.ThemeUI._Theme_2:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 2:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Clear to jump 1\nor less";
                            break;
                        case 3:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Clear to jump 5\nor less";
                            break;
                        case 4:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 5:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use\nmagenta";
                            break;
                        case 6:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            // Stage 6 is the only theme 2 stage that asks for a minimum number of
                            // Invincible uses, here two.
                            _AchieveText3.text = "Invincible\n2 times or more";
                            break;
                        case 7:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 8:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 9:
                            _AchieveText2.text = "2 or less hit";
                            // Stages 9, 10 and 12 put a no-hit goal in the third label; stages 9
                            // and 10 pair it with a looser hit limit in the second.
                            _AchieveText3.text = "No hit";
                            break;
                        case 10:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 11:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 12:
                            _AchieveText2.text = "Do not use Invincible ";
                            _AchieveText3.text = "No hit";
                            break;
                        case 13:
                            _AchieveText2.text = "Do not use\nyellow";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 14:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 15:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 16:
                            _AchieveText2.text = "Do not use\nmagenta";
                            _AchieveText3.text = "Do not use\ncyan";
                            break;
                        case 17:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 18:
                            // Stages 18 to 20 share the loosest hit limit in this table, five,
                            // paired with hearts remaining. Stage 18 shows them in the opposite
                            // label order from 19 and 20.
                            _AchieveText2.text = "5 or less hit";
                            _AchieveText3.text = "Remain two or\nmore hearts";
                            break;
                        case 19:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "5 or less hit";
                            break;
                        case 20:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "5 or less hit";
                            break;
                    }
                    break;

                // Theme 3 stages 1 to 4 all show the same pair, 3 or fewer hits and no Invincible,
                // and stages 5 to 7 all show hearts remaining with no hit. Each case assigns its
                // own literals, so changing one stage leaves the others as they are.
                case StageSelect.ThemeUI._Theme_3:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 2:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 3:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 4:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 5:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 6:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 7:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 8:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 9:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 10:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 11:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 12:
                            _AchieveText2.text = "Do not use Invincible ";
                            _AchieveText3.text = "No hit";
                            break;
                        case 13:
                            // Stage 13 is the only theme 3 entry with a combo goal.
                            _AchieveText2.text = "Combo 25 or more";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 14:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 15:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 16:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 17:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 18:
                            // Stage 18 pairs a five-hit limit with no hit. Both labels are written
                            // unconditionally, whatever the two texts say.
                            _AchieveText2.text = "5 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 19:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 20:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                    }
                    break;

                // Theme 4 shows the same pairs as theme 3 except at stages 4, 8, 13, 15, 16 and
                // 18. Stage 4 adds a combo goal, 13 raises the combo to 35, and 18 forbids
                // jumping.
                case StageSelect.ThemeUI._Theme_4:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 2:
                            _AchieveText2.text = "3 or less hit";
                            // Several theme 4 strings lack the trailing space that the same text
                            // carries elsewhere, so labels that compare or size by text can see
                            // two forms.
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 3:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 4:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Combo 30 or more";
                            break;
                        case 5:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 6:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 7:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 8:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 9:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 10:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 11:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 12:
                            _AchieveText2.text = "Do not use Invincible";
                            _AchieveText3.text = "No hit";
                            break;
                        case 13:
                            _AchieveText2.text = "Combo 35 or more";
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 14:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 15:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "1 or less hit";
                            break;
                        case 16:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 17:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "Do not use Invincible";
                            break;
                        case 18:
                            // Stage 18 is the only stage outside theme 5 that forbids jumping
                            // outright instead of capping the jump count.
                            _AchieveText2.text = "Do not Jump";
                            _AchieveText3.text = "No hit";
                            break;
                        case 19:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 20:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                    }
                    break;

                // Theme 5 opens with a combo goal beside a three-hit limit, and the combo rises
                // from 45 to 85 to 100 over stages 1 to 3, then falls to 30 in stage 4.
                case StageSelect.ThemeUI._Theme_5:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Combo 45 or more";
                            break;
                        case 2:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Combo 85 or more";
                            break;
                        case 3:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Combo 100 or more";
                            break;
                        case 4:
                            _AchieveText2.text = "3 or less hit";
                            _AchieveText3.text = "Combo 30 or more";
                            break;
                        case 5:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 6:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 7:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 8:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            // Stages 5 to 8 all show hearts remaining with no hit, one stage more
                            // than the matching run in themes 3 and 4.
                            _AchieveText3.text = "No hit";
                            break;
                        case 9:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 10:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                        case 11:
                            _AchieveText2.text = "2 or less hit";
                            _AchieveText3.text = "Do not use Invincible ";
                            break;
                        case 12:
                            _AchieveText2.text = "Do not use Invincible";
                            _AchieveText3.text = "No hit";
                            break;
                        case 13:
                            // Stage 13 has this table's only combo goal after stage 4, at 70,
                            // paired with a one-hit limit.
                            _AchieveText2.text = "Combo 70 or more";
                            _AchieveText3.text = "1 or less hit";
                            break;
                        case 14:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "1 or less hit";
                            break;
                        case 15:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "1 or less hit";
                            break;
                        case 16:
                            _AchieveText2.text = "2 or less hit";
                            // Stage 16 puts two hit limits side by side, two in the second label
                            // and one in the third, and shows both as given.
                            _AchieveText3.text = "1 or less hit";
                            break;
                        case 17:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "No hit";
                            break;
                        case 18:
                            // Stage 18 repeats theme 4's no-jump, no-hit pair.
                            _AchieveText2.text = "Do not Jump";
                            _AchieveText3.text = "No hit";
                            break;
                        case 19:
                            _AchieveText2.text = "Remain two or\nmore hearts";
                            _AchieveText3.text = "3 or less hit";
                            break;
                        case 20:
                            _AchieveText2.text = "1 or less hit";
                            _AchieveText3.text = "No hit";
                            break;
                    }
                    // Ends theme 5. After this, the English branch has no default case, so an
                    // unknown theme only ever updates the clear label.
                    break;
            }
        }
        else
        {
            // The Korean branch has the same theme and stage layout as the English one. A change
            // to one stage's conditions has to be made in both branches, or the two languages will
            // show different goals.
            _AchieveText1.text = "클리어";
            switch (stageSelect.CurTheme)
            {
                // Korean theme 1, with the same stage numbers and the same combo and hit
                // thresholds as the English theme 1 table.
                case StageSelect.ThemeUI._Theme_1:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "콤보 25 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 2:
                            _AchieveText2.text = "콤보 18 이상";
                            // The Korean jump limit fits on one line, so it has no \n, unlike the
                            // English text for the same stage.
                            _AchieveText3.text = "점프 9회 이하";
                            break;
                        case 3:
                            _AchieveText2.text = "콤보 25 이상";
                            _AchieveText3.text = "점프 9회 이하";
                            break;
                        case 4:
                            _AchieveText2.text = "콤보 11 이상";
                            _AchieveText3.text = "무적 3회 이상";
                            break;
                        case 5:
                            _AchieveText2.text = "콤보 55 이상";
                            _AchieveText3.text = "무적 3회 이상";
                            break;
                        case 6:
                            _AchieveText2.text = "콤보 25 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 7:
                            _AchieveText2.text = "콤보 30 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 8:
                            _AchieveText2.text = "콤보 40 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 9:
                            _AchieveText2.text = "콤보 25 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 10:
                            _AchieveText2.text = "콤보 25 이상";
                            _AchieveText3.text = "하트 2칸 이상";
                            break;
                        case 11:
                            _AchieveText2.text = "콤보 45 이상";
                            _AchieveText3.text = "피격 2회 이하";
                            break;
                        case 12:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "하트 2칸 이상";
                            break;
                        case 13:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "하트 1칸 이상";
                            break;
                        case 14:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "하트 1칸 이상";
                            break;
                        case 15:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "하트 1칸 이상";
                            break;
                        case 16:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "하트 2칸 이상";
                            break;
                        case 17:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "하트 2칸 이상";
                            break;
                        case 18:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "하트 2칸 이상";
                            break;
                        case 19:
                            _AchieveText2.text = "피격 1회 이하";
                            // Stage 19 shows the no-hit goal here, matching the English table's
                            // stage 19.
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 20:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                    }
                    // Ends Korean theme 1; as in the English branch, C# requires this break.
                    break;

                // Korean theme 2, with a case for each of stages 1 to 20 as in the English theme 2
                // table, including the jump limits in stages 2 and 3 and the colour bans in 5, 13
                // and 16.
                case StageSelect.ThemeUI._Theme_2:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 2:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "점프 1회 이하";
                            break;
                        case 3:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "점프 5회 이하";
                            break;
                        case 4:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 5:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "빨간색 안 쓰기";
                            break;
                        case 6:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 2회 이상";
                            break;
                        case 7:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 8:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 9:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 10:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 11:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 12:
                            _AchieveText2.text = "무적 안 쓰기";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 13:
                            _AchieveText2.text = "노란색 안 쓰기";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 14:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 15:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 16:
                            _AchieveText2.text = "빨간색 안 쓰기";
                            // Stage 16 bans two colours, one in each condition label, as the
                            // English branch does.
                            _AchieveText3.text = "파란색 안 쓰기";
                            break;
                        case 17:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 18:
                            // Stages 18 to 20 use the five-hit limit; stage 18 has the opposite
                            // label order from 19 and 20, as in English.
                            _AchieveText2.text = "피격 5회 이하";
                            _AchieveText3.text = "하트 2칸 이상";
                            break;
                        case 19:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 5회 이하";
                            break;
                        case 20:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 5회 이하";
                            break;
                    }
                    break;

                // Korean theme 3; stages 1 to 4 and 5 to 7 repeat the same pairs, in the same
                // pattern as the English theme 3.
                case StageSelect.ThemeUI._Theme_3:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 2:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 3:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 4:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 5:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 6:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 7:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 8:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 9:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 10:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 11:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 12:
                            _AchieveText2.text = "무적 안 쓰기";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 13:
                            // Stage 13 is the only Korean theme 3 stage with a combo goal, the
                            // same 25 as in English.
                            _AchieveText2.text = "콤보 25 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 14:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 15:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 16:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 17:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 18:
                            _AchieveText2.text = "피격 5회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 19:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 20:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                    }
                    break;

                // Korean theme 4 differs from Korean theme 3 at the same stages as in English: 4,
                // 8, 13, 15, 16 and 18.
                case StageSelect.ThemeUI._Theme_4:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 2:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 3:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 4:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "콤보 30 이상";
                            break;
                        case 5:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 6:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 7:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 8:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 9:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 10:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 11:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 12:
                            _AchieveText2.text = "무적 안 쓰기";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 13:
                            _AchieveText2.text = "콤보 35 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 14:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 15:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 1회 이하";
                            break;
                        case 16:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 17:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 18:
                            // Stage 18 forbids jumping, the same goal as English theme 4 stage 18.
                            _AchieveText2.text = "점프 안 하기";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 19:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 20:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                    }
                    break;

                // Korean theme 5, with combo goals of 45, 85, 100 and 30 in stages 1 to 4 beside a
                // three-hit limit, as in English.
                case StageSelect.ThemeUI._Theme_5:
                    switch (StageNumber)
                    {
                        case 1:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "콤보 45 이상";
                            break;
                        case 2:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "콤보 85 이상";
                            break;
                        case 3:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "콤보 100 이상";
                            break;
                        case 4:
                            _AchieveText2.text = "피격 3회 이하";
                            _AchieveText3.text = "콤보 30 이상";
                            break;
                        case 5:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 6:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 7:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 8:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 9:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 10:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 11:
                            _AchieveText2.text = "피격 2회 이하";
                            _AchieveText3.text = "무적 안 쓰기";
                            break;
                        case 12:
                            _AchieveText2.text = "무적 안 쓰기";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 13:
                            // Stage 13 pairs combo 70 with a one-hit limit, the same numbers as
                            // the English table.
                            _AchieveText2.text = "콤보 70 이상";
                            _AchieveText3.text = "피격 1회 이하";
                            break;
                        case 14:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 1회 이하";
                            break;
                        case 15:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 1회 이하";
                            break;
                        case 16:
                            _AchieveText2.text = "피격 2회 이하";
                            // Stage 16 again shows a two-hit and a one-hit limit together, as the
                            // English branch does.
                            _AchieveText3.text = "피격 1회 이하";
                            break;
                        case 17:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 18:
                            _AchieveText2.text = "점프 안 하기";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                        case 19:
                            _AchieveText2.text = "하트 2칸 이상";
                            _AchieveText3.text = "피격 3회 이하";
                            break;
                        case 20:
                            _AchieveText2.text = "피격 1회 이하";
                            _AchieveText3.text = "피격 당하지 않기";
                            break;
                    }
                    // Ends Korean theme 5. Like the English branch, there is no default case, so
                    // an unknown CurTheme or StageNumber leaves the condition labels as they were.
                    break;
            }
        }
    }


}
