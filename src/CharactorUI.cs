/*
 * Holds one unit's roster data for display and saving: identity, rarity, level and experience,
 * stats, traits, its own inventory and skill list, slot flags and class-exam details. Both
 * constructors derive the level and the progress within it from the shared levelTable. Only when
 * PlayerData.instance exists do they then pull tag, gender, speeds, skills and exam data from its
 * databases. Static helpers map a unit ID to a portrait key, a loading-image key, a prefab path, a
 * promotion chain, starting gear or a hard-coded gender, and look up names in CSV text kept by
 * PlayerData. Saving goes through PlayerData and GameMain.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Marked serializable so Unity can store the public fields of each instance. Declaring the two
/// constructors below removes the implicit parameterless one, so code that builds a unit must
/// supply either a received record or explicit values.
/// </summary>
[System.Serializable]
public class CharactorUI
{
    public bool isDownLoadDone; // 다운로드가 끝났는지? 이것 참조해서 이미지 넣어 줌.
    public EUnitID unitID; // 종족 + 유닛타입 ID로 관리한다.
    public Rarity rarity; // epolet1 ~ epolet6까지의 유닛레벨 * 기록된 내용.
    /// <summary>
    /// Cumulative experience over the unit's whole life, not the progress within the current level.
    /// The constructors pass it to CalcLevel and subtract table thresholds from it to get
    /// current_exp, so it must never be reset per level.
    /// </summary>
    public float exp;
    /// <summary>
    /// Cumulative experience at which the current level ends, read as levelTable[lev]. For exp 120
    /// the level is 3 and this is 185. At level 40 and above CalcMaxEXP clamps, so this stays at
    /// the last entry, 512862.
    /// </summary>
    public float exp_Max;
    /// <summary>
    /// Experience gained inside the current level: exp minus the threshold that ends the level
    /// below. For exp 120 at level 3 that is 120 - levelTable[2] = 120 - 111 = 9.
    /// </summary>
    public float current_exp;
    /// <summary>
    /// Width of the current level in experience, levelTable[lev] - levelTable[lev - 1]. For level 3
    /// that is 185 - 111 = 74. At level 40 both lookups clamp to the same last entry, so this
    /// becomes 0.
    /// </summary>
    public float current_exp_Max;
    public float VITAL; // 체력, 목숨.
    public float ATK; // 공격력
    public float DEF; // 방어력
    /// <summary>
    /// ATKSPEED and MOVESPEED are filled only by the constructors, from unitpackDB. They stay 0
    /// when PlayerData.instance is null at construction, and no method shown here refreshes them
    /// later.
    /// </summary>
    public float ATKSPEED; // 공격속도
    public float MOVESPEED; // 이동속도
    /// <summary>
    /// Stored by Set_Stat together with the other traits, but unlike intelligence, physical and
    /// courages it is not counted in the trait term of either Get_Salary overload.
    /// </summary>
    public Diligence diligence; // 근면
    /// <summary>
    /// Its integer enum value is what the code uses: Set_Stat turns it into exam_ratio as value
    /// times 0.1, and both Get_Salary overloads add it into the trait sum weighted by 60.
    /// </summary>
    public Intelligence intelligence; // 지력
    public Physical physical; // 체력
    public Courage courages; // 용기

    /// <summary>
    /// Each unit gets its own Inventory instance from this initializer. The constructors append
    /// "_Hero_" plus WholeIdx to its prefix and mark it as a hero inventory, so WholeIdx has to be
    /// final when the constructor runs; changing WholeIdx later does not update the prefix.
    /// </summary>
    public Inventory heroinven = new Inventory();
    /// <summary>
    /// Skill list filled by GetHaveSkill from the constructors and from Set_Skill. Each of those
    /// calls happens only when PlayerData.instance exists.
    /// </summary>
    public SkillInventory heroskill = new SkillInventory();

    /// <summary>
    /// Extra points added straight into the stat term of both Get_Salary overloads. Each point
    /// raises the raw sum by 150 before the 0.035 or 0.07 ratio is applied, so one point adds about
    /// 5 or 10 to the salary before Salary_ratio.
    /// </summary>
    public int addPoint = 0;

    public int WholeIdx = -1; // 전체 슬롯에서의 idx로 UI에서 보유 슬롯이나 준비 슬롯으로 넘어갈때 식별용으로 쓴다.
    /// <summary>
    /// Raw name key given to Set_Name. Find_Name matches it against column 1 of the name CSV rows,
    /// and it is stored even when no row matches, so it can hold a key that has no localized text.
    /// </summary>
    public string nameidx = string.Empty;
    public string Name = string.Empty; // 동명이인 처리를 위해서라도 따로 필요할 거 같아서 추가함.
    /// <summary>
    /// Starts at 1 but the constructors overwrite it. Any value of 40 or less passed in is replaced
    /// by the level computed from exp, while values above 40 are kept exactly as given.
    /// </summary>
    public int lev = 1;
    /// <summary>
    /// Index supplied by the caller, kept separate from WholeIdx. It is -1 when the second
    /// constructor is called without an index.
    /// </summary>
    public int idx = -1;
    /// <summary>
    /// Portrait key from ConvertUI. The record-based constructor computes it from the ID as
    /// received, before the Common remap changes unitID.
    /// </summary>
    public string spriteName = string.Empty;

    public float VITAL_ADD = 0f; // 영입 시 스탯 증가치
    /// <summary>
    /// The three _ADD stat bonuses are only stored by Set_ADDStat. Set_Rarity_FromData sums them to
    /// choose a rarity, and both Get_Salary overloads add their truncated sum to the stat term.
    /// </summary>
    public float ATK_ADD = 0f;
    public float DEF_ADD = 0f;

    public bool isreadyslot = false; // 준비 슬롯에 있는지?

    /// <summary>
    /// Looked up through unitpackDB by Set_Tag at construction; None if PlayerData.instance was
    /// null at that moment.
    /// </summary>
    public UnitTag tag = UnitTag.None;
    /// <summary>
    /// Comes from unitpackDB via Set_Gender, not from the hard-coded Find_Gender table. Set_Name
    /// depends on it, because Find_Name searches the male or female name CSV by this value and
    /// returns nothing for None.
    /// </summary>
    public UnitGender gender = UnitGender.None;

    /// <summary>
    /// Set only by Set_Stat, as the intelligence enum value times 10 and then times 0.01; an
    /// intelligence value of 3 gives 0.3.
    /// </summary>
    public float exam_ratio = 0f;
    /// <summary>
    /// Stored only by Set_ADDStat, separately from exam_ratio, which Set_Stat derives from
    /// intelligence.
    /// </summary>
    public float Exam_ratio_ADD = 0f;

    /// <summary>
    /// Computed once in the constructors from the careers data and the derived level. Changing lev
    /// afterwards does not refresh it, so code that levels a unit up must call Check_CanExam again
    /// to update it.
    /// </summary>
    public bool CanExam = false;

    /// <summary>
    /// The first exam price type and price from the unit's careers entry, also fixed at
    /// construction. They stay None and 0 when there is no entry, when the lists are empty or when
    /// PlayerData.instance was null.
    /// </summary>
    public Buytype ExamPirceType = Buytype.None;
    public float ExamPrice = 0f;

    public bool bselect = false;

    public PowerSkillID m_ePSkillID;
    public int m_iPSkillLevel;
    /// <summary>
    /// Passed along with WholeIdx when Apply_Inventory saves the inventory over the network. The
    /// local save path does not send it.
    /// </summary>
    public int m_iSkillXp = 0;

    public float m_fTotalStat = 0.0f;

    /// <summary>
    /// Builds a unit from a received record. Order matters: tag, gender and portrait use the
    /// received ID, then a Common unit's ID is remapped, and the speed, exam and price lookups
    /// after that use the remapped ID, while skills still use the received one. Level and progress
    /// are derived before the database block, because the exam check needs the final lev.
    /// </summary>
    public CharactorUI(ReceiveUnit kReceive, int index)
    {
        // Copies the stored fields straight from the record. lev and exp are adjusted further
        // below, and unitID may be replaced for Common units.
        WholeIdx = kReceive.iWholeIndex;
        unitID = kReceive.eUnitID;
        rarity = kReceive.eRarity;
        lev = kReceive.iLevel;
        exp = kReceive.fExp;
        isreadyslot = kReceive.bIsReadySlot;
        // The index argument is kept apart from the record's whole-slot index, so one unit can be
        // tracked by both positions.
        idx = index;

        // Appends to whatever prefix the new Inventory starts with; WholeIdx 7 adds "_Hero_7". It
        // runs once per instance because heroinven is created fresh by the field initializer.
        heroinven._prefix += "_Hero_" + WholeIdx;
        heroinven.bheroinventory = true;

        // Tag, gender and portrait are resolved from the ID as received, because the Common remap
        // just below changes unitID before any later lookup.
        tag = Set_Tag(unitID);
        gender = Set_Gender(unitID);
        spriteName = ConvertUI(unitID);

        // Integer division drops the last digit of the numeric ID before 130 is added, so every ID
        // in one block of ten maps to the same value: 47 and 42 both become 130 + 4 = 134. The
        // remapped value is what the speed, exam and price lookups and Set_DefaultItem see
        // afterwards.
        if (rarity == Rarity.Common)                        // 노 레어 변환
        {
            int changeUnitID = 130 + (int)unitID / 10;    
            unitID = (EUnitID)changeUnitID;
        }

        // Levels of 40 or below are recomputed from exp, so the stored level only matters above
        // 40. Those higher levels pass through unchanged, and their progress fields then clamp at
        // the last table entry.
        if (lev <= 40)
        {
            lev = CalcLevel((int)exp);
        }
        // Worked example with exp 120: CalcLevel gives 3, exp_Max = levelTable[3] = 185,
        // current_exp = 120 - levelTable[2] = 9, and current_exp_Max = 185 - 111 = 74.
        exp_Max = CalcMaxEXP(lev);
        current_exp = exp - CalcMaxEXP((int)lev - 1);
        current_exp_Max = CalcMaxEXP((int)lev) - CalcMaxEXP((int)lev - 1);

        // Everything in this block reads PlayerData.instance's databases. When it is null the unit
        // keeps zero speeds, CanExam false, price type None and price 0, and its skill list is not
        // loaded, instead of the constructor failing.
        if (PlayerData.instance != null)
        {
            // Skills are looked up with the ID as received, not with the ID remapped above for
            // Common units.
            heroskill.GetHaveSkill(kReceive.eUnitID);
            // Both speeds come from unitpackDB for the possibly remapped unitID, cast to UnitID by
            // numeric value.
            ATKSPEED = PlayerData.instance.unitpackDB.GetUnitATKSPEED((UnitID)unitID);
            MOVESPEED = PlayerData.instance.unitpackDB.GetUnitMOVESPEED((UnitID)unitID);
            // Uses the lev derived above. With a first available level of 10, a unit at level 12
            // can take the exam and one at level 9 cannot.
            CanExam = Check_CanExam((UnitID)unitID , lev);
            // Type and price are read from the same careers entry as the exam check, so the three
            // fields describe one consistent entry.
            ExamPirceType = Get_ExamPriceType();
            ExamPrice = Get_ExamPrice();
        }
    }

    /// <summary>
    /// Builds a unit from explicit values. It follows the same steps as the record-based
    /// constructor but never remaps Common IDs, so every lookup uses _unitID. With the default _exp
    /// of 0, any level of 40 or less passed in becomes 1.
    /// </summary>
    public CharactorUI(int staticidx, EUnitID _unitID, Rarity rarity, int level, float _exp = 0f, bool _isreadyslot = false, int index = -1)
    {
        WholeIdx = staticidx;
        unitID = _unitID;
        this.rarity = rarity;
        lev = level;
        exp = _exp;
        isreadyslot = _isreadyslot;
        idx = index;

        heroinven._prefix += "_Hero_" + WholeIdx;
        heroinven.bheroinventory = true;

        // Unlike the record-based constructor, all three lookups and the later database calls see
        // the same ID, since no remap happens here.
        tag = Set_Tag(_unitID);
        gender = Set_Gender(_unitID);
        spriteName = ConvertUI(_unitID);

        // Because exp drives the level here, a caller wanting level 5 must pass at least
        // levelTable[4] = 275 experience. Passing 275 yields lev 5, current_exp 275 - 275 = 0 and
        // current_exp_Max 384 - 275 = 109.
        if (lev <= 40)
        {
            lev = CalcLevel((int)exp);
        }
        exp_Max = CalcMaxEXP(lev);
        current_exp = exp - CalcMaxEXP((int)lev - 1);
        current_exp_Max = CalcMaxEXP((int)lev) - CalcMaxEXP((int)lev - 1);

        // Same database-dependent block as the first constructor. CanExam reads the unitID field,
        // which here equals _unitID, and the lev derived just above.
        if (PlayerData.instance != null)
        {
            heroskill.GetHaveSkill(_unitID);
            ATKSPEED = PlayerData.instance.unitpackDB.GetUnitATKSPEED((UnitID)_unitID);
            MOVESPEED = PlayerData.instance.unitpackDB.GetUnitMOVESPEED((UnitID)_unitID);
            CanExam = Check_CanExam((UnitID)unitID, lev);
            ExamPirceType = Get_ExamPriceType();
            ExamPrice = Get_ExamPrice();
        }
    }

    /// <summary>
    /// Cumulative experience thresholds, 40 entries. A unit is level L while levelTable[L-1] &lt;=
    /// exp &lt; levelTable[L], so entry 1 (50) ends level 1 and entry 39 (512862) is where level 40
    /// starts. Entry 0 is -1 so that exp 0 already counts as level 1. The values must stay
    /// increasing, because CalcLevel stops at the first entry greater than exp.
    /// </summary>
    private static float[] levelTable = new float[]
        {
            -1f,     50f,    111f,    185f,    275f,
            384f,    516f,   677f,    873f,    1112f,
            1403f,   1758f,  2191f,   2719f,   3363f,
            4148f,   5105f,  6272f,   7695f,   9431f,
            11548f,  14130f, 17280f,  21123f,  25811f,
            31530f,  38507f, 47018f,  57401f,  70068f, 
            85521f,  104373f,127372f, 155430f, 189660f,
            231420f, 282367f,344522f, 420351f, 512862f
        };

    /// <summary>
    /// Derives rarity from the recruit bonuses instead of reading a stored value, so Set_ADDStat
    /// and the level must be set first. The bonus sum minus the level is bucketed in steps of 5
    /// from Common up to Legendary, and any result below 5, including a negative one, gives Common.
    /// </summary>
    public void Set_Rarity_FromData()
    {
        // The float sum is truncated before the level is subtracted: bonuses 8.5 + 4 + 3 = 15.5
        // become 15, and at level 3 that leaves 12, which falls in the 10 to 14 band and gives
        // Elite. A total of 25 or more gives Legendary.
        int totalstat = (int)(VITAL_ADD + ATK_ADD + DEF_ADD) - lev;

        if (totalstat < 5)
        {
            this.rarity = Rarity.Common;
        }
        else if (totalstat < 10)
        {
            this.rarity = Rarity.Veteran;
        }
        else if (totalstat < 15)
        {
            this.rarity = Rarity.Elite;
        }
        else if (totalstat < 20)
        {
            this.rarity = Rarity.Ace;
        }
        else if (totalstat < 25)
        {
            this.rarity = Rarity.Hero;
        }
        else
        {
            this.rarity = Rarity.Legendary;
        }
    }

    /// <summary>
    /// Returns the star sprite key for a rarity, "star1" for Common up to "star6" for Legendary,
    /// and leaves the rarity field unchanged. Any rarity outside those six returns an empty string.
    /// </summary>
    public string Set_Rarity(Rarity _rarity)   // ePolet1~6
    { 
        string a = string.Empty;
        if(_rarity == Rarity.Common)
        {
            a = "star1";
        }
        else if(_rarity == Rarity.Veteran)
        {
            a = "star2";
        }
        else if (_rarity == Rarity.Elite)
        {
            a = "star3";
        }
        else if (_rarity == Rarity.Ace)
        {
            a = "star4";
        }
        else if (_rarity == Rarity.Hero)
        {
            a = "star5";
        }
        else if (_rarity == Rarity.Legendary)
        {
            a = "star6";
        }


        return a;
    }

    /// <summary>
    /// Stores the name key as given, then replaces Name with localized text only when Find_Name
    /// returns something non-empty. On a miss Name keeps whatever it held before, which is empty
    /// for a new unit. gender must already be Male or Female for any match.
    /// </summary>
    public void Set_Name(string _name)
    {
        nameidx = _name;

        // The lookup depends on the current language, so calling this again after a language
        // change refreshes Name from the same key.
        string Findname = Find_Name(nameidx, gender);
        if(!string.IsNullOrEmpty(Findname))
        {
            Name = Findname;
        }
    }

    /// <summary>
    /// Reloads the skill list from the current unitID field. In the record-based constructor that
    /// field may be the remapped Common ID rather than the ID the skills were first loaded with.
    /// Nothing happens without PlayerData.instance.
    /// </summary>
    public void Set_Skill()
    {
        if (PlayerData.instance != null)
        {
            heroskill.GetHaveSkill(this.unitID);
        }
    }

    /// <summary>
    /// Overwrites the base stats and all four traits in one call and recomputes exam_ratio from
    /// intelligence. It does not touch the _ADD bonuses or the rarity, so Set_Rarity_FromData is
    /// unaffected by it.
    /// </summary>
    public void Set_Stat(float _HP, float _ATK, float _DEF, Diligence _diligence, Intelligence _intelligence, Physical _physical, Courage _courages)
    {
        VITAL = _HP;
        ATK = _ATK;
        DEF = _DEF;
 
        diligence = _diligence;
        intelligence = _intelligence;
        // The integer step comes first, then the float one: intelligence value 4 gives 4 * 10 =
        // 40, then 40 * 0.01 = 0.4.
        exam_ratio = (((int)_intelligence * 10) * 0.01f);
        physical = _physical;
        courages = _courages;
    }

    /// <summary>
    /// Stores the recruit bonuses and the extra exam ratio as given. Set_Rarity_FromData reads the
    /// three stat bonuses, so it must run after this to see them.
    /// </summary>
    public void Set_ADDStat(float _HP_ADD , float _ATK_ADD , float _DEF_ADD, float _Exam_ratio_ADD)
    {
        VITAL_ADD = _HP_ADD;
        ATK_ADD = _ATK_ADD;
        DEF_ADD = _DEF_ADD;
        Exam_ratio_ADD = _Exam_ratio_ADD;
    }

    /// <summary>
    /// Static so it can be used without an instance. It returns None instead of failing when
    /// PlayerData.instance is null, and casts the ID to UnitID by numeric value for the database
    /// call.
    /// </summary>
    public static UnitTag Set_Tag(EUnitID ID)
    {
        UnitTag a = UnitTag.None;

        if(PlayerData.instance != null)
        {
            a = PlayerData.instance.unitpackDB.GetUnitTag((UnitID)ID);
        }
        return a;
    }

    /// <summary>
    /// Returns column 1 of row idx in the male or female name CSV, and an empty string for any
    /// other gender. It reads PlayerData.instance without a null check, and idx must name an
    /// existing row with at least two comma-separated fields.
    /// </summary>
    public static string Convert_Name(int idx , UnitGender gender)
    {
        string a = string.Empty;

        // Loads both CSV texts through Set_NameCSV when either one is empty, so the first lookup
        // pays the loading cost and later ones reuse the stored text. The same guard opens
        // DeFind_Name and Find_Name.
        if (string.IsNullOrEmpty(PlayerData.instance.text_namePath_Male) || string.IsNullOrEmpty(PlayerData.instance.text_namePath_Female))
        {
            PlayerData.instance.Set_NameCSV();
        }
        if (gender == UnitGender.Male)
        {
            // Rows are split on newline and fields on comma, so row idx is the idx-th line of the
            // text counting from 0, including any header line the text may have.
            string[] names = PlayerData.instance.text_namePath_Male.Split('\n');
            string[] names2 = names[idx].Split(',');
            a = names2[1];
        }
        else if (gender == UnitGender.Female)
        {
            string[] names = PlayerData.instance.text_namePath_Female.Split('\n');
            string[] names2 = names[idx].Split(',');
            a = names2[1];
        }
        return a;
    }

    /// <summary>
    /// Reverse lookup: given text that is a row's column 2 or column 1 value, returns that row's
    /// column 1, the key Find_Name expects. The scan does not stop at a match, so the last matching
    /// row wins. Empty input, a miss or a gender other than Male or Female gives an empty string.
    /// </summary>
    public static string DeFind_Name(string Name, UnitGender gender)
    {
        string a = string.Empty;

        if (string.IsNullOrEmpty(PlayerData.instance.text_namePath_Male) || string.IsNullOrEmpty(PlayerData.instance.text_namePath_Female))
        {
            PlayerData.instance.Set_NameCSV();
        }

        if (!string.IsNullOrEmpty(Name))
        {
            if (gender == UnitGender.Male)
            {
                string[] names = PlayerData.instance.text_namePath_Male.Split('\n');
                for (int i = 0; i < names.Length; i++)
                {
                    string[] names2 = names[i].Split(',');
                    // A row needs a column 2 to be compared, so shorter rows are skipped,
                    // including the empty last element that splitting on newline gives when the
                    // text ends with one.
                    if (names2.Length > 2)
                    {
                        // Either column may match, so both the stored key and its column-2 text
                        // map back to the key; a column-3 value does not.
                        if (names2[2] == Name || names2[1] == Name)
                        {
                            a = names2[1];
                        }
                    }
                }
            }
            else if (gender == UnitGender.Female)
            {
                string[] names = PlayerData.instance.text_namePath_Female.Split('\n');
                for (int i = 0; i < names.Length; i++)
                {
                    string[] names2 = names[i].Split(',');
                    if (names2.Length > 2)
                    {
                        if (names2[2] == Name || names2[1] == Name)
                        {
                            a = names2[1];
                        }
                    }
                }
            }
        }
        return a;
    }

    /// <summary>
    /// Forward lookup from a name key in column 1 to text for the current language: English reads
    /// column 1, Korean column 2, "japanese" column 3, and any other language string falls back to
    /// column 0. Matching is exact and case-sensitive, the last matching row wins, and empty input,
    /// a miss or another gender returns an empty string.
    /// </summary>
    public static string Find_Name(string NameID, UnitGender gender)
    {
        string a = string.Empty;

        if (string.IsNullOrEmpty(PlayerData.instance.text_namePath_Male) || string.IsNullOrEmpty(PlayerData.instance.text_namePath_Female))
        {
            PlayerData.instance.Set_NameCSV();
        }

        if (!string.IsNullOrEmpty(NameID))
        {
            if (gender == UnitGender.Male)
            {
                string[] names = PlayerData.instance.text_namePath_Male.Split('\n');
                for (int i = 0; i < names.Length; i++)
                {
                    string[] names2 = names[i].Split(',');
                    // Only the key column is needed for a row to be compared, but the language
                    // column read below must also exist, so a matching row needs at least four
                    // fields when the language is "japanese".
                    if (names2.Length > 1)
                    {
                        if (names2[1] == NameID)
                        {
                            int index = 0;
                            // The switch compares exact strings, so "English" and "Korean" are
                            // capitalized while "japanese" is lowercase; a language reported as
                            // "Japanese" would fall to index 0.
                            switch (Localization.instance.currentLanguage)
                            {
                                case "English":
                                    index = 1;
                                    break;
                                case "Korean":
                                    index = 2;
                                    break;
                                case "japanese":
                                    index = 3;
                                    break;
                            }
                            // For English the result equals NameID itself, because the key column
                            // and the English column are both column 1.
                            a = names2[index];
                        }
                    }
                }  
            }
            else if (gender == UnitGender.Female)
            {
                string[] names = PlayerData.instance.text_namePath_Female.Split('\n');
                for (int i = 0; i < names.Length; i++)
                {
                    string[] names2 = names[i].Split(',');
                    if(names2.Length > 1)
                    {
                        if(names2[1] == NameID)
                        {
                            int index = 0;
                            switch (Localization.instance.currentLanguage)
                            {
                                case "English":
                                    index = 1;
                                    break;
                                case "Korean":
                                    index = 2;
                                    break;
                                case "japanese":
                                    index = 3;
                                    break;
                            }
                            a = names2[index];
                        }
                    }
                } 
            }
        }
        return a;
    }

    /// <summary>
    /// Gender from the database, used by the constructors; None without PlayerData.instance.
    /// Find_Gender below is a separate hard-coded table that does not consult the database.
    /// </summary>
    public static UnitGender Set_Gender(EUnitID ID)
    {
        UnitGender a = UnitGender.None;

        if (PlayerData.instance != null)
        {
            a = PlayerData.instance.unitpackDB.GetUnitGender((UnitID)ID);
        }
        return a;
    }

    /// <summary>
    /// Hard-coded gender table that works without PlayerData. The first list returns Male and the
    /// second Female, and the Male condition is tested first. IDs in neither list, such as summons,
    /// most militia and the unlisted paragons, return None.
    /// </summary>
    public static UnitGender Find_Gender(EUnitID ID)
    {

        UnitGender a = UnitGender.None;
        if (ID == EUnitID.M_SWORDSMAN || ID == EUnitID.C_SWORDSMAN ||
            ID == EUnitID.C_DESTROYER || ID == EUnitID.C_DEMOLISHER ||
            ID == EUnitID.P_DEMOLISHER || ID == EUnitID.C_BERSERKER ||
            ID == EUnitID.P_BERSERKER || ID == EUnitID.C_WARRIOR ||
            ID == EUnitID.C_SWORDMASTER || ID == EUnitID.P_SWORDMASTER ||
            ID == EUnitID.C_SWORDDANCER || ID == EUnitID.P_SWORDDANCER ||
            ID == EUnitID.C_ARCHER || ID == EUnitID.C_HAWKEYE ||
            ID == EUnitID.P_HAWKEYE || ID == EUnitID.C_STINGER ||
            ID == EUnitID.P_STINGER || ID == EUnitID.C_DRILLSHOOTER ||
            ID == EUnitID.C_AUGERSHOOTER || ID == EUnitID.P_AUGERSHOOTER ||
            ID == EUnitID.C_INTERCEPTOR || ID == EUnitID.P_INTERCEPTOR ||
            ID == EUnitID.C_ARCSHOOTER || ID == EUnitID.C_KNIGHT ||
            ID == EUnitID.C_LANCER || ID == EUnitID.C_STRIKER ||
            ID == EUnitID.P_STRIKER || ID == EUnitID.C_STEELKNIGHT || 
            ID == EUnitID.P_STEELKNIGHT || ID == EUnitID.C_DRAGONKNIGHT ||
            ID == EUnitID.P_DRAGONKNIGHT || ID == EUnitID.C_DEFENDER || 
            ID == EUnitID.C_PROTECTOR || ID == EUnitID.C_DREADNAUGHT ||
            ID == EUnitID.P_DREADNAUGHT || ID == EUnitID.C_SMASHER || 
            ID == EUnitID.P_SMASHER || ID == EUnitID.C_GUARDIAN ||
            ID == EUnitID.P_GUARDIAN || ID == EUnitID.C_SILENCER || 
            ID == EUnitID.P_SILENCER || ID == EUnitID.C_SPEARMAN ||
            ID == EUnitID.C_LONGSPEARMAN || ID == EUnitID.C_EXECUTIONER || 
            ID == EUnitID.P_EXECUTIONER || ID == EUnitID.C_SPARTAN ||
            ID == EUnitID.P_SPARTAN || ID == EUnitID.C_JAVELINTHROWER ||
            ID == EUnitID.C_SWEEPER || ID == EUnitID.P_SWEEPER ||
            ID == EUnitID.C_HASTATI || ID == EUnitID.P_HASTATI || ID == EUnitID.C_GOLIATH || 
            ID == EUnitID.C_CYCLOPS || ID == EUnitID.C_GIGANTES ||
            ID == EUnitID.P_GIGANTES || ID == EUnitID.C_COLOSSUS || 
            ID == EUnitID.P_COLOSSUS || ID == EUnitID.C_TITIAN ||
            ID == EUnitID.C_ATLAS || ID == EUnitID.P_ATLAS ||
            ID == EUnitID.C_STOMPER || ID == EUnitID.P_STOMPER || 
            ID == EUnitID.C_ROGUE || ID == EUnitID.C_PIRATESWORDSMAN ||
            ID == EUnitID.P_PIRATESWORDSMAN || ID == EUnitID.C_ASSASSIN || 
            ID == EUnitID.P_ASSASSIN || ID == EUnitID.C_DRUID ||
            ID == EUnitID.C_Rebel_SWORDSMAN || ID == EUnitID.C_Rebel_DESTROYER ||
            ID == EUnitID.C_Rebel_DEMOLISHER || ID == EUnitID.C_Rebel_BERSERKER ||
            ID == EUnitID.C_Rebel_WARRIOR || ID == EUnitID.C_Rebel_SWORDMASTER ||
            ID == EUnitID.C_Rebel_SWORDDANCER || ID == EUnitID.C_Rebel_DRILLSHOOTER ||
            ID == EUnitID.C_Rebel_AUGERSHOOTER || ID == EUnitID.C_Rebel_INTERCEPTOR || 
            ID == EUnitID.C_Rebel_ARCSHOOTER || ID == EUnitID.C_Rebel_FIREMAGE ||
            ID == EUnitID.C_Rebel_FIREMASTER || ID == EUnitID.C_Rebel_KNIGHT ||
            ID == EUnitID.C_Rebel_LANCEER || ID == EUnitID.C_Rebel_STRIKER || 
            ID == EUnitID.C_Rebel_STEELKNIGHT || ID == EUnitID.C_Rebel_ASSAULTKNIGHT ||
            ID == EUnitID.C_Rebel_DRAGONKNIGHT || ID == EUnitID.C_Rebel_DEFENDER ||
            ID == EUnitID.C_Rebel_PROTECTOR || ID == EUnitID.C_Rebel_DREADNOUGHT || 
            ID == EUnitID.C_Rebel_GUARDIAN || ID == EUnitID.C_Rebel_PALADIN ||
            ID == EUnitID.C_Rebel_SMASHER || ID == EUnitID.C_Rebel_SUPPRESSOR ||
            ID == EUnitID.C_Rebel_SPEARMAN || ID == EUnitID.C_Rebel_LONGSPEARMAN || 
            ID == EUnitID.C_Rebel_EXECUTIONER || ID == EUnitID.C_Rebel_SPARTAN ||
            ID == EUnitID.C_Rebel_JAVELINTHROWER || ID == EUnitID.C_Rebel_SWEEPER ||
            ID == EUnitID.C_Rebel_HASTATI || ID == EUnitID.C_Rebel_GOLIATH || 
            ID == EUnitID.C_Rebel_CYCLOPS || ID == EUnitID.C_Rebel_GIGANTES ||
            ID == EUnitID.C_Rebel_COLOSSUS || ID == EUnitID.C_Rebel_TITIAN || 
            ID == EUnitID.C_Rebel_ATLAS || ID == EUnitID.C_Rebel_STOMPER ||
            ID == EUnitID.C_Rebel_ROGUE || ID == EUnitID.C_Rebel_PIRATE ||
            ID == EUnitID.C_Rebel_PIRATESWORDSMAN || 
            ID == EUnitID.C_Rebel_SHADOW || ID == EUnitID.C_Rebel_ASSASSIN ||
            ID == EUnitID.C_Rebel_NINJA || ID == EUnitID.C_Rebel_DRUID ||
            ID == EUnitID.C_tutorial_SWORDSMAN || ID == EUnitID.C_tutorial_KNIGHT ||
            ID == EUnitID.C_tutorial_DEFENDER || ID == EUnitID.C_tutorial_HEALER || ID == EUnitID.C_tutorial_SPEARMAN ||
            ID == EUnitID.C_tutorial_GOLIATH || ID == EUnitID.C_tutorial_ROGUE
            || ID == EUnitID.C_Rebel_DRILLSHOOTER
            || ID == EUnitID.C_ELEMENTALIST || ID == EUnitID.C_COMBATELEMENTALIST
            || ID == EUnitID.C_FIREELEMENTALIST || ID == EUnitID.C_Rebel_WINDELEMENTALIST
            || ID == EUnitID.C_GUARDIANELEMENTALIST || ID == EUnitID.C_EARTHELEMENTALIST
            || ID == EUnitID.C_WATERELEMENTALIST || ID == EUnitID.C_Rebel_EARTHELEMENTALIST
            || ID == EUnitID.C_Rebel_FIREELEMENTALIST
            )
        {
            a = UnitGender.Male;
        }
        else if (ID == EUnitID.C_Rebel_ARCHER ||  ID == EUnitID.C_Rebel_HAWKEYE || 
            ID == EUnitID.C_Rebel_STINGER || ID == EUnitID.C_MAGE || 
            ID == EUnitID.C_FIREMAGE || ID == EUnitID.C_FIREMASTER ||
            ID == EUnitID.P_FIREMASTER || ID == EUnitID.C_DOOMCASTER ||
            ID == EUnitID.P_DOOMCASTER || ID == EUnitID.C_BLACKMAGE ||
            ID == EUnitID.C_DEATHBRINGER || ID == EUnitID.P_DEATHBRINGER ||
            ID == EUnitID.C_SUPPRESSOR || ID == EUnitID.P_SUPPRESSOR ||
            ID == EUnitID.C_PALADIN || ID == EUnitID.C_BASHER ||
            ID == EUnitID.P_BASHER || ID == EUnitID.C_ASSAULTKNIGHT ||
            ID == EUnitID.C_SHADOW || ID == EUnitID.C_NINJA ||
            ID == EUnitID.P_NINJA || ID == EUnitID.C_PIRATE ||
            ID == EUnitID.C_PIRATECAPTAIN || ID == EUnitID.P_PIRATECAPTAIN ||
            ID == EUnitID.C_Rebel_MAGE || ID == EUnitID.C_Rebel_DOOMCASTER ||
            ID == EUnitID.C_Rebel_BLACKMAGE || ID == EUnitID.C_Rebel_DEATHBRINGER || 
            ID == EUnitID.C_Rebel_SILENCER || ID == EUnitID.C_Rebel_BASHER ||
            ID == EUnitID.C_Rebel_PIRATECAPTAIN || ID == EUnitID.C_tutorial_ARCHER
            || ID == EUnitID.C_tutorial_MAGE
            // 보스 캐릭터도 Female
            || ID == EUnitID.C_Act_Boss_1 || ID == EUnitID.C_Act_Boss_2 || ID == EUnitID.C_Act_Boss_3 || ID == EUnitID.C_Act_Boss_4
            || ID == EUnitID.C_Act_Boss_5 || ID == EUnitID.C_Act_Boss_6 || ID == EUnitID.C_Act_Boss_7
            || ID == EUnitID.C_Dungeon_Boss_1 || ID == EUnitID.C_Dungeon_Boss_2 || ID == EUnitID.C_Dungeon_Boss_3 || ID == EUnitID.C_Dungeon_Boss_4
            || ID == EUnitID.C_Dungeon_Boss_5 || ID == EUnitID.C_Dungeon_Boss_6 || ID == EUnitID.C_Dungeon_Boss_7
            || ID == EUnitID.C_Rebel_ELEMENTALIST || ID == EUnitID.C_Rebel_COMBATELEMENTALIST
            || ID == EUnitID.C_Rebel_GUARDIANELEMENTALIST || ID == EUnitID.C_Rebel_EARTHELEMENTALIST
            || ID == EUnitID.C_Rebel_FIREELEMENTALIST
            )
        {
            a = UnitGender.Female;
        }

        return a;
    }

    /// <summary>
    /// Persists this unit's inventory. With network player data it sends the inventory together
    /// with WholeIdx and m_iSkillXp; otherwise it calls the inventory's local Save.
    /// GameMain.instance is read without a check, so it must exist.
    /// </summary>
    public void Apply_Inventory()
    {
        if(GameMain.instance.bNetworkPlayerData)
        {
            heroinven.Save_NET(this.WholeIdx, this.m_iSkillXp);     
        }
        else
        {
            heroinven.Save();        
        }
    }

    #region static 부분
    /// <summary>
    /// Converts cumulative experience to a level by scanning levelTable for the first threshold
    /// above newXp; the level returned is that threshold's index. Results run from 1 to 40 for any
    /// newXp of -1 or more, and are 0 below that.
    /// </summary>
    public static int CalcLevel(int newXp) // exp -> level로 변환
    {
        int lastLevel = 1;
        // Trace for newXp 300: entries -1, 50, 111, 185 and 275 are all at or below 300, and entry
        // 5 is 384, so the loop breaks with level 5.
        for (int i = 0; i < 40; i++)
        {
            if (newXp >= levelTable[i])
            {
                // Reaching entry 39 means newXp is at least 512862, the last threshold, so the
                // level caps at 40 however much experience is left over.
                if (i == 39)
                {
                    lastLevel = 40;
                    break;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                // i is the first index whose threshold exceeds newXp. At i = 0 that happens only
                // for newXp below -1, which yields level 0.
                lastLevel = i;
                break;
            }
        }
        return lastLevel;
    }

    /// <summary>
    /// Returns the cumulative experience at which the given level ends. Levels 0 to 39 index the
    /// table directly, 40 and above clamp to the last entry, and negative levels return 0, so lev -
    /// 1 from level 0 still returns a value.
    /// </summary>
    public static float CalcMaxEXP(int level)
    {
        int tmpLen = levelTable.Length;
        // The table length is 40, so level 40 already takes this branch and returns 512862, the
        // same value as level 39.
        if (level >= tmpLen)
        {
            return levelTable[tmpLen - 1];
        }
        else if(level < 0)
        {
            return 0;
        }
        else
        {
            return levelTable[(int)level]; // level: 1 = 50
        }
    }

    /// <summary>
    /// True only when the unit's careers entry exists, has at least one available level, and the
    /// first of those levels is at or below _lev; later entries of availableLevels are not
    /// consulted. Without PlayerData.instance it returns false.
    /// </summary>
    public static bool Check_CanExam(UnitID _unitID, int _lev)
    {
        
        if (PlayerData.instance != null)
        {
            CareersData a = PlayerData.instance.careersDB.GetCareersData(_unitID);
            // The count check comes before the index, so an empty list returns false instead of
            // throwing, and the null check covers units that have no careers entry.
            if (a != null && a.availableLevels.Count > 0 && a.availableLevels[0] <= _lev)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the unit's careers entry exists with at least one available level; false when
    /// there is no entry, the list is empty or PlayerData.instance is null.
    /// </summary>
    public static bool Check_CanClassUP(UnitID _unitID, int _lev)
    {

        if (PlayerData.instance != null)
        {
            CareersData data = PlayerData.instance.careersDB.GetCareersData(_unitID);
            if (data != null && data.availableLevels.Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the first price type from the careers entry for the current unitID field. The count
    /// check returns None for an empty list instead of indexing it.
    /// </summary>
    public Buytype Get_ExamPriceType() // 유닛의 Exam 구매 타입
    {
        if (PlayerData.instance != null)
        {
            CareersData a = PlayerData.instance.careersDB.GetCareersData((UnitID)unitID);
            if (a != null && a.ExamPriceType.Count > 0)
            {
                return a.ExamPriceType[0];
            }
        }
        return Buytype.None;
    }

    /// <summary>
    /// Same lookup as Get_ExamPriceType but for the first price value; 0 when there is no entry, an
    /// empty list or no PlayerData.instance.
    /// </summary>
    public float Get_ExamPrice()
    {
        if (PlayerData.instance != null)
        {
            CareersData a =  PlayerData.instance.careersDB.GetCareersData((UnitID)unitID);
            if (a != null && a.ExamPrice.Count > 0)
            {
                return a.ExamPrice[0];
            }
        }
        return 0f;
    }

    /// <summary>
    /// Triggers a save of the slot group the unit is in: ready-slot units cause a ready-slot save
    /// and all others a have-slot save. The save calls take no unit argument, so what gets written
    /// is whatever PlayerData holds for those slots. PlayerData.instance and GameMain.instance must
    /// both exist.
    /// </summary>
    public static void Save_Unit(CharactorUI UnitUI)
    {
        if (UnitUI.isreadyslot) // 준비 슬롯에 있다면~
        {
            CharactorUI ui = null;
            if (PlayerData.instance.GetCharactorUI((int)UnitUI.WholeIdx, ref ui))
            {
                ui = UnitUI;
            }

            // The network flag is read on every save rather than cached, so a change of mode takes
            // effect at the next call.
            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_ReadySlot_NET();
            }
            else
            {
                PlayerData.instance.Save_ReadySlot();     
            }
        }
        else // 보유 슬롯에 있다면~
        {
            CharactorUI ui = null;
            if (PlayerData.instance.GetCharactorUI((int)UnitUI.WholeIdx, ref ui))
            {
                ui = UnitUI;
            }

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_HaveSlot_NET();   
            }
            else
            {
                PlayerData.instance.Save_HaveSlot();   
            }
        }
    }
    /// <summary>
    /// Maps a unit ID to its portrait sprite key. Summons, militia and paragon IDs have
    /// hand-written keys; every other ID falls through to "portrait_" plus the UnitID enum name
    /// with the same numeric value.
    /// </summary>
    public static string ConvertUI(EUnitID ID)
    {
        if (ID == EUnitID.C_Summon_Xuelong)
            return "portrait_summon_xuelong";
        else if (ID == EUnitID.C_Summon_Druk)
            return "portrait_summon_druk";
        else if (ID == EUnitID.C_Summon_Ignis)
            return "portrait_summon_ignis";
        else if (ID == EUnitID.M_SWORDSMAN)
            return "portrait_militia_swordsman";
        else if (ID == EUnitID.M_ARCHER)
            return "portrait_militia_archer";
        else if (ID == EUnitID.M_MAGE)
            return "portrait_militia_mage";
        else if (ID == EUnitID.M_KNIGHT)
            return "portrait_militia_knight";
        else if (ID == EUnitID.M_DEFENDER)
            return "portrait_militia_defender";
        else if (ID == EUnitID.M_ELEMENTALIST)
            return "portrait_militia_elementalist";
        else if (ID == EUnitID.M_SPEARMAN)
            return "portrait_militia_spearman";
        else if (ID == EUnitID.M_GOLIATH)
            return "portrait_militia_goliath";
        else if (ID == EUnitID.M_ROGUE)
            return "portrait_militia_rogue";
        else if (ID == EUnitID.P_ASSASSIN)
            return "portrait_paragon_assassin";
        else if (ID == EUnitID.P_ATLAS)
            return "portrait_paragon_atlas";
        else if (ID == EUnitID.P_AUGERSHOOTER)
            return "portrait_paragon_augershooter";
        else if (ID == EUnitID.P_BASHER)
            return "portrait_paragon_basher";
        else if (ID == EUnitID.P_BERSERKER)
            return "portrait_paragon_berserker";
        else if (ID == EUnitID.P_COLOSSUS)
            return "portrait_paragon_colossus";
        else if (ID == EUnitID.P_DEATHBRINGER)
            return "portrait_paragon_deathbringer";
        else if (ID == EUnitID.P_DEMOLISHER)
            return "portrait_paragon_demolisher";
        else if (ID == EUnitID.P_DOOMCASTER)
            return "portrait_paragon_doomcaster";
        else if (ID == EUnitID.P_DRAGONKNIGHT)
            return "portrait_paragon_dragonknight";
        else if (ID == EUnitID.P_DREADNAUGHT)
            return "portrait_paragon_dreadnaught";
        else if (ID == EUnitID.P_EARTHELEMENTALIST)
            return "portrait_paragon_earthelementalist";
        else if (ID == EUnitID.P_EXECUTIONER)
            return "portrait_paragon_executioner";
        else if (ID == EUnitID.P_FIREELEMENTALIST)
            return "portrait_paragon_fireelementalist";
        else if (ID == EUnitID.P_FIREMASTER)
            return "portrait_paragon_firemaster";
        else if (ID == EUnitID.P_GIGANTES)
            return "portrait_paragon_gigantes";
        else if (ID == EUnitID.P_GUARDIAN)
            return "portrait_paragon_guardian";
        else if (ID == EUnitID.P_HASTATI)
            return "portrait_paragon_hastati";
        else if (ID == EUnitID.P_HAWKEYE)
            return "portrait_paragon_hawkeye";
        else if (ID == EUnitID.P_INTERCEPTOR)
            return "portrait_paragon_interceptor";
        else if (ID == EUnitID.P_NINJA)
            return "portrait_paragon_ninja";
        else if (ID == EUnitID.P_PIRATECAPTAIN)
            return "portrait_paragon_piratecaptain";
        else if (ID == EUnitID.P_PIRATESWORDSMAN)
            return "portrait_paragon_pirateswordsman";
        else if (ID == EUnitID.P_SILENCER)
            return "portrait_paragon_silencer";
        else if (ID == EUnitID.P_SMASHER)
            return "portrait_paragon_smasher";
        else if (ID == EUnitID.P_SPARTAN)
            return "portrait_paragon_spartan";
        else if (ID == EUnitID.P_STEELKNIGHT)
            return "portrait_paragon_steelknight";
        else if (ID == EUnitID.P_STINGER)
            return "portrait_paragon_stinger";
        else if (ID == EUnitID.P_STOMPER)
            return "portrait_paragon_stomper";
        else if (ID == EUnitID.P_STRIKER)
            return "portrait_paragon_striker";
        else if (ID == EUnitID.P_SUPPRESSOR)
            return "portrait_paragon_suppressor";
        else if (ID == EUnitID.P_SWEEPER)
            return "portrait_paragon_sweeper";
        else if (ID == EUnitID.P_SWORDDANCER)
            return "portrait_paragon_sworddancer";
        else if (ID == EUnitID.P_SWORDMASTER)
            return "portrait_paragon_swordmaster";
        else if (ID == EUnitID.P_WATERELEMENTALIST)
            return "portrait_paragon_waterelementalist";
        else if (ID == EUnitID.P_WINDELEMENTALIST)
            return "portrait_paragon_windelementalist";

        // Converting the enum to text uses the UnitID member name, or the plain number if UnitID
        // has no member with that value. A new non-paragon unit therefore needs a sprite with the
        // matching name, not a new branch.
        return "portrait_" + (UnitID)ID;
    }

    /// <summary>
    /// Maps a unit ID to a loading-screen image key. Only some promoted classes and the act and
    /// dungeon bosses have keys; base classes, Rebel, tutorial and unlisted IDs return an empty
    /// string, meaning no image. Keys need not echo the ID: C_WINDELEMENTALIST gives "divinehealer"
    /// and C_FIREMASTER gives "fire master" with a space.
    /// </summary>
    public static string ConvertLoadingImage(EUnitID ID)
    {
        if (ID == EUnitID.C_SWORDSMAN)
            return string.Empty;
        else if (ID == EUnitID.C_DESTROYER)
            return string.Empty;
        else if (ID == EUnitID.C_DEMOLISHER)
            return "demolisher";
        else if (ID == EUnitID.C_BERSERKER)
            return "berserker";
        else if (ID == EUnitID.C_WARRIOR)
            return string.Empty;
        else if (ID == EUnitID.C_SWORDMASTER)
            return "swordmaster";
        else if (ID == EUnitID.C_SWORDDANCER)
            return "sworddancer";
        else if (ID == EUnitID.C_ARCHER)
            return string.Empty;
        else if (ID == EUnitID.C_DRILLSHOOTER)
            return string.Empty;
        else if (ID == EUnitID.C_AUGERSHOOTER)
            return "augershooter";
        else if (ID == EUnitID.C_INTERCEPTOR)
            return "interceptor";
        else if (ID == EUnitID.C_ARCSHOOTER)
            return string.Empty;
        else if (ID == EUnitID.C_HAWKEYE)
            return "hawkeye";
        else if (ID == EUnitID.C_STINGER)
            return "stinger";
        else if (ID == EUnitID.C_MAGE)
            return string.Empty;
        else if (ID == EUnitID.C_FIREMAGE)
            return string.Empty;
        else if (ID == EUnitID.C_FIREMASTER)
            return "fire master";
        else if (ID == EUnitID.C_DOOMCASTER)
            return string.Empty;
        else if (ID == EUnitID.C_BLACKMAGE)
            return string.Empty;
        else if (ID == EUnitID.C_DEATHBRINGER)
            return "deathbringer";
        else if (ID == EUnitID.C_SILENCER)
            return string.Empty;
        else if (ID == EUnitID.C_KNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_LANCER)
            return string.Empty;
        else if (ID == EUnitID.C_STRIKER)
            return "striker";
        else if (ID == EUnitID.C_STEELKNIGHT)
            return "steelknight";
        else if (ID == EUnitID.C_ASSAULTKNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_DRAGONKNIGHT)
            return "dragonknight";
        else if (ID == EUnitID.C_BASHER)
            return "basher";
        else if (ID == EUnitID.C_DEFENDER)
            return string.Empty;
        else if (ID == EUnitID.C_PROTECTOR)
            return string.Empty;
        else if (ID == EUnitID.C_DREADNAUGHT)
            return "dreadnought";
        else if (ID == EUnitID.C_GUARDIAN)
            return "guardian";
        else if (ID == EUnitID.C_PALADIN)
            return string.Empty;
        else if (ID == EUnitID.C_SMASHER)
            return "smasher";
        else if (ID == EUnitID.C_SUPPRESSOR)
            return "suppressor";
        else if (ID == EUnitID.C_ELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_COMBATELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_WINDELEMENTALIST)
            return "divinehealer";
        else if (ID == EUnitID.C_FIREELEMENTALIST)
            return "miraclehealer";
        else if (ID == EUnitID.C_GUARDIANELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_WATERELEMENTALIST)
            return "holywizard";
        else if (ID == EUnitID.C_EARTHELEMENTALIST)
            return "guardianwizard";
        else if (ID == EUnitID.C_SPEARMAN)
            return string.Empty;
        else if (ID == EUnitID.C_LONGSPEARMAN)
            return string.Empty;
        else if (ID == EUnitID.C_EXECUTIONER)
            return "executioner";
        else if (ID == EUnitID.C_SPARTAN)
            return "spartan";
        else if (ID == EUnitID.C_JAVELINTHROWER)
            return string.Empty;
        else if (ID == EUnitID.C_SWEEPER)
            return "sweeper";
        else if (ID == EUnitID.C_HASTATI)
            return "hastati";
        else if (ID == EUnitID.C_GOLIATH)
            return string.Empty;
        else if (ID == EUnitID.C_CYCLOPS)
            return string.Empty;
        else if (ID == EUnitID.C_GIGANTES)
            return "gigantes";
        else if (ID == EUnitID.C_COLOSSUS)
            return "colossus";
        else if (ID == EUnitID.C_TITIAN)
            return string.Empty;
        else if (ID == EUnitID.C_ATLAS)
            return "atlas";
        else if (ID == EUnitID.C_STOMPER)
            return "stomper";
        else if (ID == EUnitID.C_ROGUE)
            return string.Empty;
        else if (ID == EUnitID.C_PIRATE)
            return string.Empty;
        else if (ID == EUnitID.C_PIRATESWORDSMAN)
            return "pirateswordsman";
        else if (ID == EUnitID.C_PIRATECAPTAIN)
            return "piratecaptain";
        else if (ID == EUnitID.C_SHADOW)
            return string.Empty;
        else if (ID == EUnitID.C_NINJA)
            return "ninja";
        else if (ID == EUnitID.C_ASSASSIN)
            return "assassin";
        else if (ID == EUnitID.C_DRUID)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SWORDSMAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DESTROYER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DEMOLISHER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_BERSERKER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_WARRIOR)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SWORDMASTER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SWORDDANCER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ARCHER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DRILLSHOOTER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_AUGERSHOOTER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_INTERCEPTOR)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ARCSHOOTER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_HAWKEYE)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_STINGER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_MAGE)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_FIREMAGE)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_FIREMASTER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DOOMCASTER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_BLACKMAGE)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DEATHBRINGER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SILENCER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_KNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_LANCEER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_STRIKER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_STEELKNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ASSAULTKNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DRAGONKNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_BASHER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DEFENDER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_PROTECTOR)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DREADNOUGHT)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_GUARDIAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_PALADIN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SMASHER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SUPPRESSOR)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_COMBATELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_WINDELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_FIREELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_WATERELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_EARTHELEMENTALIST)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SPEARMAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_LONGSPEARMAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_EXECUTIONER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SPARTAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_JAVELINTHROWER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SWEEPER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_HASTATI)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_GOLIATH)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_CYCLOPS)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_GIGANTES)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_COLOSSUS)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_TITIAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ATLAS)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_STOMPER)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ROGUE)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_PIRATE)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_PIRATESWORDSMAN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_PIRATECAPTAIN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_SHADOW)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_NINJA)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_ASSASSIN)
            return string.Empty;
        else if (ID == EUnitID.C_Rebel_DRUID)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_SWORDSMAN)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_ARCHER)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_MAGE)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_KNIGHT)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_DEFENDER)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_HEALER)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_SPEARMAN)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_GOLIATH)
            return string.Empty;
        else if (ID == EUnitID.C_tutorial_ROGUE)
            return string.Empty;
        else if(ID == EUnitID.C_Act_Boss_1)
            return "Act_Boss_1";
        else if (ID == EUnitID.C_Act_Boss_2)
            return "Act_Boss_2";
        else if (ID == EUnitID.C_Act_Boss_3)
            return "Act_Boss_3";
        else if (ID == EUnitID.C_Act_Boss_4)
            return "Act_Boss_4";
        else if (ID == EUnitID.C_Act_Boss_5)
            return "Act_Boss_5";
        else if (ID == EUnitID.C_Act_Boss_6)
            return "Act_Boss_6";
        else if (ID == EUnitID.C_Act_Boss_7)
            return "Act_Boss_7";
        else if (ID == EUnitID.C_Dungeon_Boss_1)
            return "Dungeon_Boss_1";
        else if (ID == EUnitID.C_Dungeon_Boss_2)
            return "Dungeon_Boss_2";
        else if (ID == EUnitID.C_Dungeon_Boss_3)
            return "Dungeon_Boss_3";
        else if (ID == EUnitID.C_Dungeon_Boss_4)
            return "Dungeon_Boss_4";
        else if (ID == EUnitID.C_Dungeon_Boss_5)
            return "Dungeon_Boss_5";
        else if (ID == EUnitID.C_Dungeon_Boss_6)
            return "Dungeon_Boss_6";
        else if (ID == EUnitID.C_Dungeon_Boss_7)
            return "Dungeon_Boss_7";


        // Reached by every ID not tested above, including all paragon and militia IDs and the
        // summons.
        return string.Empty;
    }

    /// <summary>
    /// Replaces the unit's inventory with its class's starting gear, chosen by the current unitID
    /// field. Each item gets its slot index from ItemDB. Base, Rebel and paragon or militia forms
    /// of a class share one branch, and unlisted IDs such as bosses, tutorial units and summons end
    /// with an empty inventory.
    /// </summary>
    public void Set_DefaultItem()
    {
        // Clearing first makes this a reset rather than an addition: any items already in the list
        // are dropped before the class kit is added.
        heroinven.item.Clear();

        // The swordsman branch also covers the bandit and militia swordsmen, so all four get the
        // same sword and boots.
        if (unitID == EUnitID.C_SWORDSMAN || unitID == EUnitID.C_Rebel_SWORDSMAN || unitID == EUnitID.C_Bandit_SWORDSMAN || unitID == EUnitID.M_SWORDSMAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.sword, ItemDB.Get_ItemSlotIdx(ItemID.sword)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_DESTROYER || unitID == EUnitID.C_Rebel_DESTROYER)
        {
            heroinven.item.Add(new ItemUI(ItemID.bastardsword, ItemDB.Get_ItemSlotIdx(ItemID.bastardsword)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_DEMOLISHER || unitID == EUnitID.C_Rebel_DEMOLISHER || unitID == EUnitID.P_DEMOLISHER)
        {
            heroinven.item.Add(new ItemUI(ItemID.dragonslayer, ItemDB.Get_ItemSlotIdx(ItemID.dragonslayer)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_BERSERKER || unitID == EUnitID.C_Rebel_BERSERKER || unitID == EUnitID.P_BERSERKER)
        {
            heroinven.item.Add(new ItemUI(ItemID.bastardsword, ItemDB.Get_ItemSlotIdx(ItemID.bastardsword)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_WARRIOR || unitID == EUnitID.C_Rebel_WARRIOR)
        {
            heroinven.item.Add(new ItemUI(ItemID.sword, ItemDB.Get_ItemSlotIdx(ItemID.sword)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SWORDMASTER || unitID == EUnitID.C_Rebel_SWORDMASTER || unitID == EUnitID.P_SWORDMASTER)
        {
            heroinven.item.Add(new ItemUI(ItemID.sword, ItemDB.Get_ItemSlotIdx(ItemID.sword)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SWORDDANCER || unitID == EUnitID.C_Rebel_SWORDDANCER || unitID == EUnitID.P_SWORDDANCER)
        {
            heroinven.item.Add(new ItemUI(ItemID.sword, ItemDB.Get_ItemSlotIdx(ItemID.sword)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_ARCHER || unitID == EUnitID.C_Rebel_ARCHER || unitID == EUnitID.M_ARCHER)
        {
            heroinven.item.Add(new ItemUI(ItemID.bow, ItemDB.Get_ItemSlotIdx(ItemID.bow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_DRILLSHOOTER || unitID == EUnitID.C_Rebel_DRILLSHOOTER)
        {
            heroinven.item.Add(new ItemUI(ItemID.crossbow, ItemDB.Get_ItemSlotIdx(ItemID.crossbow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_AUGERSHOOTER || unitID == EUnitID.C_Rebel_AUGERSHOOTER || unitID == EUnitID.P_AUGERSHOOTER)
        {
            heroinven.item.Add(new ItemUI(ItemID.heavycrossbow, ItemDB.Get_ItemSlotIdx(ItemID.heavycrossbow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_INTERCEPTOR || unitID == EUnitID.C_Rebel_INTERCEPTOR || unitID == EUnitID.P_INTERCEPTOR)
        {
            heroinven.item.Add(new ItemUI(ItemID.crossbow, ItemDB.Get_ItemSlotIdx(ItemID.crossbow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_ARCSHOOTER || unitID == EUnitID.C_Rebel_ARCSHOOTER)
        {
            heroinven.item.Add(new ItemUI(ItemID.longbow, ItemDB.Get_ItemSlotIdx(ItemID.longbow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_HAWKEYE || unitID == EUnitID.C_Rebel_HAWKEYE || unitID == EUnitID.P_HAWKEYE)
        {
            heroinven.item.Add(new ItemUI(ItemID.longbow, ItemDB.Get_ItemSlotIdx(ItemID.longbow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_STINGER || unitID == EUnitID.C_Rebel_STINGER || unitID == EUnitID.P_STINGER)
        {
            heroinven.item.Add(new ItemUI(ItemID.longbow, ItemDB.Get_ItemSlotIdx(ItemID.longbow)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_MAGE || unitID == EUnitID.C_Rebel_MAGE || unitID == EUnitID.M_MAGE)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_FIREMAGE || unitID == EUnitID.C_Rebel_FIREMAGE)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_FIREMASTER || unitID == EUnitID.C_Rebel_FIREMASTER || unitID == EUnitID.P_FIREMASTER)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_DOOMCASTER || unitID == EUnitID.C_Rebel_DOOMCASTER || unitID == EUnitID.P_DOOMCASTER)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_BLACKMAGE || unitID == EUnitID.C_Rebel_BLACKMAGE)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_DEATHBRINGER || unitID == EUnitID.C_Rebel_DEATHBRINGER || unitID == EUnitID.P_DEATHBRINGER)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SILENCER || unitID == EUnitID.C_Rebel_SILENCER || unitID == EUnitID.P_SILENCER)
        {
            heroinven.item.Add(new ItemUI(ItemID.staff, ItemDB.Get_ItemSlotIdx(ItemID.staff)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_KNIGHT || unitID == EUnitID.C_Rebel_KNIGHT || unitID == EUnitID.M_KNIGHT)
        {
            // Mounted classes get a weapon and a mount instead of boots. Steel knights add horse
            // armor, and later branches swap the horse for finehorse, pegasus or clydesdale.
            heroinven.item.Add(new ItemUI(ItemID.spear, ItemDB.Get_ItemSlotIdx(ItemID.spear)));
            heroinven.item.Add(new ItemUI(ItemID.horse, ItemDB.Get_ItemSlotIdx(ItemID.horse)));
        }
        else if (unitID == EUnitID.C_LANCER || unitID == EUnitID.C_Rebel_LANCEER)
        {
            heroinven.item.Add(new ItemUI(ItemID.lance, ItemDB.Get_ItemSlotIdx(ItemID.lance)));
            heroinven.item.Add(new ItemUI(ItemID.horse, ItemDB.Get_ItemSlotIdx(ItemID.horse)));
        }
        else if (unitID == EUnitID.C_STRIKER || unitID == EUnitID.C_Rebel_STRIKER || unitID == EUnitID.P_STRIKER)
        {
            heroinven.item.Add(new ItemUI(ItemID.lance, ItemDB.Get_ItemSlotIdx(ItemID.lance)));
            heroinven.item.Add(new ItemUI(ItemID.horse, ItemDB.Get_ItemSlotIdx(ItemID.horse)));
        }
        else if (unitID == EUnitID.C_STEELKNIGHT || unitID == EUnitID.C_Rebel_STEELKNIGHT || unitID == EUnitID.P_STEELKNIGHT)
        {
            heroinven.item.Add(new ItemUI(ItemID.lance, ItemDB.Get_ItemSlotIdx(ItemID.lance)));
            heroinven.item.Add(new ItemUI(ItemID.horse, ItemDB.Get_ItemSlotIdx(ItemID.horse)));
            heroinven.item.Add(new ItemUI(ItemID.horsearmor, ItemDB.Get_ItemSlotIdx(ItemID.horsearmor)));
        }
        else if (unitID == EUnitID.C_ASSAULTKNIGHT || unitID == EUnitID.C_Rebel_ASSAULTKNIGHT)
        {
            heroinven.item.Add(new ItemUI(ItemID.spear, ItemDB.Get_ItemSlotIdx(ItemID.spear)));
            heroinven.item.Add(new ItemUI(ItemID.finehorse, ItemDB.Get_ItemSlotIdx(ItemID.finehorse)));
        }
        else if (unitID == EUnitID.C_DRAGONKNIGHT || unitID == EUnitID.C_Rebel_DRAGONKNIGHT || unitID == EUnitID.P_DRAGONKNIGHT)
        {
            heroinven.item.Add(new ItemUI(ItemID.spear, ItemDB.Get_ItemSlotIdx(ItemID.spear)));
            heroinven.item.Add(new ItemUI(ItemID.pegasus, ItemDB.Get_ItemSlotIdx(ItemID.pegasus)));
        }
        else if (unitID == EUnitID.C_BASHER || unitID == EUnitID.C_Rebel_BASHER || unitID == EUnitID.P_BASHER)
        {
            heroinven.item.Add(new ItemUI(ItemID.spear, ItemDB.Get_ItemSlotIdx(ItemID.spear)));
            heroinven.item.Add(new ItemUI(ItemID.clydesdale, ItemDB.Get_ItemSlotIdx(ItemID.clydesdale)));
        }
        else if (unitID == EUnitID.C_DEFENDER || unitID == EUnitID.C_Rebel_DEFENDER || unitID == EUnitID.M_DEFENDER)
        {
            // Shield classes get a mace, a shield that varies by line, and boots, so they carry
            // three items.
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.shield, ItemDB.Get_ItemSlotIdx(ItemID.shield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_PROTECTOR || unitID == EUnitID.C_Rebel_PROTECTOR)
        {
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.kiteshield, ItemDB.Get_ItemSlotIdx(ItemID.kiteshield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_DREADNAUGHT || unitID == EUnitID.C_Rebel_DREADNOUGHT || unitID == EUnitID.P_DREADNAUGHT)
        {
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.heatershield, ItemDB.Get_ItemSlotIdx(ItemID.heatershield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_GUARDIAN || unitID == EUnitID.C_Rebel_GUARDIAN || unitID == EUnitID.P_GUARDIAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.heatershield, ItemDB.Get_ItemSlotIdx(ItemID.heatershield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_PALADIN || unitID == EUnitID.C_Rebel_PALADIN)
        {
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.shield, ItemDB.Get_ItemSlotIdx(ItemID.shield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SMASHER || unitID == EUnitID.C_Rebel_SMASHER || unitID == EUnitID.P_SMASHER)
        {
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.shield, ItemDB.Get_ItemSlotIdx(ItemID.shield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SUPPRESSOR || unitID == EUnitID.C_Rebel_SUPPRESSOR || unitID == EUnitID.P_SUPPRESSOR)
        {
            heroinven.item.Add(new ItemUI(ItemID.mace, ItemDB.Get_ItemSlotIdx(ItemID.mace)));
            heroinven.item.Add(new ItemUI(ItemID.shield, ItemDB.Get_ItemSlotIdx(ItemID.shield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_ELEMENTALIST || unitID == EUnitID.C_Rebel_ELEMENTALIST || unitID == EUnitID.M_ELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_COMBATELEMENTALIST || unitID == EUnitID.C_Rebel_COMBATELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_WINDELEMENTALIST || unitID == EUnitID.C_Rebel_WINDELEMENTALIST || unitID == EUnitID.P_WINDELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_FIREELEMENTALIST || unitID == EUnitID.C_Rebel_FIREELEMENTALIST || unitID == EUnitID.P_FIREELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_GUARDIANELEMENTALIST || unitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_WATERELEMENTALIST || unitID == EUnitID.C_Rebel_WATERELEMENTALIST || unitID == EUnitID.P_WATERELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_EARTHELEMENTALIST || unitID == EUnitID.C_Rebel_EARTHELEMENTALIST || unitID == EUnitID.P_EARTHELEMENTALIST)
        {
            heroinven.item.Add(new ItemUI(ItemID.wand, ItemDB.Get_ItemSlotIdx(ItemID.wand)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SPEARMAN || unitID == EUnitID.C_Rebel_SPEARMAN || unitID == EUnitID.M_SPEARMAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.spear, ItemDB.Get_ItemSlotIdx(ItemID.spear)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_LONGSPEARMAN || unitID == EUnitID.C_Rebel_LONGSPEARMAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.longspear, ItemDB.Get_ItemSlotIdx(ItemID.longspear)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_EXECUTIONER || unitID == EUnitID.C_Rebel_EXECUTIONER || unitID == EUnitID.P_EXECUTIONER)
        {
            heroinven.item.Add(new ItemUI(ItemID.scimitar, ItemDB.Get_ItemSlotIdx(ItemID.scimitar)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SPARTAN || unitID == EUnitID.C_Rebel_SPARTAN || unitID == EUnitID.P_SPARTAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.longspear, ItemDB.Get_ItemSlotIdx(ItemID.longspear)));
            heroinven.item.Add(new ItemUI(ItemID.shield, ItemDB.Get_ItemSlotIdx(ItemID.shield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_JAVELINTHROWER || unitID == EUnitID.C_Rebel_JAVELINTHROWER)
        {
            heroinven.item.Add(new ItemUI(ItemID.javelin, ItemDB.Get_ItemSlotIdx(ItemID.javelin)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SWEEPER || unitID == EUnitID.C_Rebel_SWEEPER || unitID == EUnitID.P_SWEEPER)
        {
            heroinven.item.Add(new ItemUI(ItemID.twinjavelin, ItemDB.Get_ItemSlotIdx(ItemID.twinjavelin)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_HASTATI || unitID == EUnitID.C_Rebel_HASTATI)
        {
            // C_HASTATI and its Rebel form carry four items. P_HASTATI has its own branch below,
            // the same except for a kite shield in place of the plain shield.
            heroinven.item.Add(new ItemUI(ItemID.javelin, ItemDB.Get_ItemSlotIdx(ItemID.javelin)));
            heroinven.item.Add(new ItemUI(ItemID.sword, ItemDB.Get_ItemSlotIdx(ItemID.sword)));
            heroinven.item.Add(new ItemUI(ItemID.shield, ItemDB.Get_ItemSlotIdx(ItemID.shield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.P_HASTATI)
        {
            heroinven.item.Add(new ItemUI(ItemID.javelin, ItemDB.Get_ItemSlotIdx(ItemID.javelin)));
            heroinven.item.Add(new ItemUI(ItemID.sword, ItemDB.Get_ItemSlotIdx(ItemID.sword)));
            heroinven.item.Add(new ItemUI(ItemID.kiteshield, ItemDB.Get_ItemSlotIdx(ItemID.kiteshield)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_GOLIATH || unitID == EUnitID.C_Rebel_GOLIATH || unitID == EUnitID.M_GOLIATH)
        {
            heroinven.item.Add(new ItemUI(ItemID.club, ItemDB.Get_ItemSlotIdx(ItemID.club)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_CYCLOPS || unitID == EUnitID.C_Rebel_CYCLOPS)
        {
            heroinven.item.Add(new ItemUI(ItemID.column, ItemDB.Get_ItemSlotIdx(ItemID.column)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_GIGANTES || unitID == EUnitID.C_Rebel_GIGANTES || unitID == EUnitID.P_GIGANTES)
        {
            heroinven.item.Add(new ItemUI(ItemID.tree, ItemDB.Get_ItemSlotIdx(ItemID.tree)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_COLOSSUS || unitID == EUnitID.C_Rebel_COLOSSUS || unitID == EUnitID.P_COLOSSUS)
        {
            heroinven.item.Add(new ItemUI(ItemID.column, ItemDB.Get_ItemSlotIdx(ItemID.column)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_TITIAN || unitID == EUnitID.C_Rebel_TITIAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.club, ItemDB.Get_ItemSlotIdx(ItemID.club)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_ATLAS || unitID == EUnitID.C_Rebel_ATLAS || unitID == EUnitID.P_ATLAS)
        {
            heroinven.item.Add(new ItemUI(ItemID.club, ItemDB.Get_ItemSlotIdx(ItemID.club)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_STOMPER || unitID == EUnitID.C_Rebel_STOMPER || unitID == EUnitID.P_STOMPER)
        {
            heroinven.item.Add(new ItemUI(ItemID.club, ItemDB.Get_ItemSlotIdx(ItemID.club)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_ROGUE || unitID == EUnitID.C_Rebel_ROGUE || unitID == EUnitID.M_ROGUE)
        {
            heroinven.item.Add(new ItemUI(ItemID.dagger, ItemDB.Get_ItemSlotIdx(ItemID.dagger)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_PIRATE || unitID == EUnitID.C_Rebel_PIRATE)
        {
            heroinven.item.Add(new ItemUI(ItemID.cutlass, ItemDB.Get_ItemSlotIdx(ItemID.cutlass)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_PIRATECAPTAIN || unitID == EUnitID.C_Rebel_PIRATECAPTAIN || unitID == EUnitID.P_PIRATECAPTAIN)
        {
            heroinven.item.Add(new ItemUI(ItemID.cutlass, ItemDB.Get_ItemSlotIdx(ItemID.cutlass)));
            heroinven.item.Add(new ItemUI(ItemID.pistol, ItemDB.Get_ItemSlotIdx(ItemID.pistol)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_PIRATESWORDSMAN || unitID == EUnitID.C_Rebel_PIRATESWORDSMAN || unitID == EUnitID.P_PIRATESWORDSMAN)
        {
            heroinven.item.Add(new ItemUI(ItemID.rapier, ItemDB.Get_ItemSlotIdx(ItemID.rapier)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_SHADOW || unitID == EUnitID.C_Rebel_SHADOW)
        {
            heroinven.item.Add(new ItemUI(ItemID.dagger, ItemDB.Get_ItemSlotIdx(ItemID.dagger)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_NINJA || unitID == EUnitID.C_Rebel_NINJA || unitID == EUnitID.P_NINJA)
        {
            heroinven.item.Add(new ItemUI(ItemID.dagger, ItemDB.Get_ItemSlotIdx(ItemID.dagger)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
        else if (unitID == EUnitID.C_ASSASSIN || unitID == EUnitID.C_Rebel_ASSASSIN || unitID == EUnitID.P_ASSASSIN)
        {
            heroinven.item.Add(new ItemUI(ItemID.dagger, ItemDB.Get_ItemSlotIdx(ItemID.dagger)));
            heroinven.item.Add(new ItemUI(ItemID.boots, ItemDB.Get_ItemSlotIdx(ItemID.boots)));
        }
    }
    #endregion

    /// <summary>
    /// Maps a unit ID to a prefab path under Prefabs/Units, grouped into folders by unit line.
    /// Rebel IDs often point at different creature prefabs in the same folder. An empty string
    /// means no prefab exists for that ID, from an explicit branch or from reaching the end, so
    /// callers must check before loading.
    /// </summary>
    public static string Get_UnitObj_Path(EUnitID _unitID)
    {
        if (_unitID == EUnitID.C_SWORDSMAN)
        {
            return "Prefabs/Units/swordmans/sword man";
        }
        else if (_unitID == EUnitID.C_DESTROYER)
        {
            return "Prefabs/Units/swordmans/destroyer";
        }
        else if (_unitID == EUnitID.C_DEMOLISHER)
        {
            return "Prefabs/Units/swordmans/demolisher";
        }
        else if (_unitID == EUnitID.P_DEMOLISHER)
        {
            return "Prefabs/Units/swordmans/paragon demolisher";
        }
        else if (_unitID == EUnitID.C_BERSERKER)
        {
            return "Prefabs/Units/swordmans/berserker";
        }
        else if (_unitID == EUnitID.P_BERSERKER)
        {
            return "Prefabs/Units/swordmans/paragon berserker";
        }
        else if (_unitID == EUnitID.C_WARRIOR)
        {
            return "Prefabs/Units/swordmans/warrior";
        }
        else if (_unitID == EUnitID.C_SWORDMASTER)
        {
            return "Prefabs/Units/swordmans/sword master";
        }
        else if (_unitID == EUnitID.P_SWORDMASTER)
        {
            return "Prefabs/Units/swordmans/paragon sword master";
        }
        else if (_unitID == EUnitID.C_SWORDDANCER)
        {
            return "Prefabs/Units/swordmans/sword dancer";
        }
        else if (_unitID == EUnitID.P_SWORDDANCER)
        {
            return "Prefabs/Units/swordmans/paragon sword dancer";
        }
        else if (_unitID == EUnitID.C_ARCHER)
        {
            return "Prefabs/Units/archers/archer";
        }
        else if (_unitID == EUnitID.C_DRILLSHOOTER)
        {
            return "Prefabs/Units/archers/drill shooter";
        }
        else if (_unitID == EUnitID.C_AUGERSHOOTER)
        {
            return "Prefabs/Units/archers/auger shooter";
        }
        else if (_unitID == EUnitID.P_AUGERSHOOTER)
        {
            return "Prefabs/Units/archers/paragon auger shooter";
        }
        else if (_unitID == EUnitID.C_INTERCEPTOR)
        {
            return "Prefabs/Units/archers/interceptor";
        }
        else if (_unitID == EUnitID.P_INTERCEPTOR)
        {
            return "Prefabs/Units/archers/paragon interceptor";
        }
        else if (_unitID == EUnitID.C_ARCSHOOTER)
        {
            return "Prefabs/Units/archers/arc shooter";
        }
        else if (_unitID == EUnitID.C_HAWKEYE)
        {
            return "Prefabs/Units/archers/hawkeye";
        }
        else if (_unitID == EUnitID.P_HAWKEYE)
        {
            return "Prefabs/Units/archers/paragon hawkeye";
        }
        else if (_unitID == EUnitID.C_STINGER)
        {
            return "Prefabs/Units/archers/stinger";
        }
        else if (_unitID == EUnitID.P_STINGER)
        {
            return "Prefabs/Units/archers/paragon stinger";
        }
        else if (_unitID == EUnitID.C_MAGE)
        {
            return "Prefabs/Units/mages/blue mage";
        }
        else if (_unitID == EUnitID.C_FIREMAGE)
        {
            return "Prefabs/Units/mages/fire mage";
        }
        else if (_unitID == EUnitID.C_FIREMASTER)
        {
            return "Prefabs/Units/mages/fire master";
        }
        else if (_unitID == EUnitID.P_FIREMASTER)
        {
            return "Prefabs/Units/mages/paragon fire master";
        }
        else if (_unitID == EUnitID.C_DOOMCASTER)
        {
            return "Prefabs/Units/mages/doomcaster";
        }
        else if (_unitID == EUnitID.P_DOOMCASTER)
        {
            return "Prefabs/Units/mages/paragon doomcaster";
        }
        else if (_unitID == EUnitID.C_BLACKMAGE)
        {
            return "Prefabs/Units/mages/black mage";
        }
        else if (_unitID == EUnitID.C_DEATHBRINGER)
        {
            return "Prefabs/Units/mages/death bringer";
        }
        else if (_unitID == EUnitID.P_DEATHBRINGER)
        {
            return "Prefabs/Units/mages/paragon death bringer";
        }
        else if (_unitID == EUnitID.C_SILENCER)
        {
            return "Prefabs/Units/mages/silencer";
        }
        else if (_unitID == EUnitID.P_SILENCER)
        {
            return "Prefabs/Units/mages/paragon silencer";
        }
        else if (_unitID == EUnitID.C_KNIGHT)
        {
            return "Prefabs/Units/knights/knight";
        }
        else if (_unitID == EUnitID.C_LANCER)
        {
            return "Prefabs/Units/knights/lancer";
        }
        else if (_unitID == EUnitID.C_STRIKER)
        {
            return "Prefabs/Units/knights/striker";
        }
        else if (_unitID == EUnitID.P_STRIKER)
        {
            return "Prefabs/Units/knights/paragon striker";
        }
        else if (_unitID == EUnitID.C_STEELKNIGHT)
        {
            return "Prefabs/Units/knights/steel knight";
        }
        else if (_unitID == EUnitID.P_STEELKNIGHT)
        {
            return "Prefabs/Units/knights/paragon steel knight";
        }
        else if (_unitID == EUnitID.C_ASSAULTKNIGHT)
        {
            return "Prefabs/Units/knights/assault knight";
        }
        else if (_unitID == EUnitID.C_DRAGONKNIGHT)
        {
            return "Prefabs/Units/knights/dragon knight";
        }
        else if (_unitID == EUnitID.P_DRAGONKNIGHT)
        {
            return "Prefabs/Units/knights/paragon dragon knight";
        }
        else if (_unitID == EUnitID.C_BASHER)
        {
            return "Prefabs/Units/knights/basher";
        }
        else if (_unitID == EUnitID.P_BASHER)
        {
            return "Prefabs/Units/knights/paragon basher";
        }
        else if (_unitID == EUnitID.C_DEFENDER)
        {
            return "Prefabs/Units/defenders/defender";
        }
        else if (_unitID == EUnitID.C_PROTECTOR)
        {
            return "Prefabs/Units/defenders/protector";
        }
        else if (_unitID == EUnitID.C_DREADNAUGHT)
        {
            return "Prefabs/Units/defenders/dreadnaught";
        }
        else if (_unitID == EUnitID.P_DREADNAUGHT)
        {
            return "Prefabs/Units/defenders/paragon dreadnaught";
        }
        else if (_unitID == EUnitID.C_GUARDIAN)
        {
            return "Prefabs/Units/defenders/guardian";
        }
        else if (_unitID == EUnitID.P_GUARDIAN)
        {
            return "Prefabs/Units/defenders/paragon guardian";
        }
        else if (_unitID == EUnitID.C_PALADIN)
        {
            return "Prefabs/Units/defenders/paladin";
        }
        else if (_unitID == EUnitID.C_SMASHER)
        {
            return "Prefabs/Units/defenders/smasher";
        }
        else if (_unitID == EUnitID.P_SMASHER)
        {
            return "Prefabs/Units/defenders/paragon smasher";
        }
        else if (_unitID == EUnitID.C_SUPPRESSOR)
        {
            return "Prefabs/Units/defenders/suppressor";
        }
        else if (_unitID == EUnitID.P_SUPPRESSOR)
        {
            return "Prefabs/Units/defenders/paragon suppressor";
        }
        else if (_unitID == EUnitID.C_ELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/elementalist";
        }
        else if (_unitID == EUnitID.C_COMBATELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/combat elementalist";
        }
        else if (_unitID == EUnitID.C_WINDELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/wind elementalist";
        }
        else if (_unitID == EUnitID.P_WINDELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/paragon wind elementalist";
        }
        else if (_unitID == EUnitID.C_FIREELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/fire elementalist";
        }
        else if (_unitID == EUnitID.P_FIREELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/paragon fire elementalist";
        }
        else if (_unitID == EUnitID.C_GUARDIANELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/guardian elementalist";
        }
        else if (_unitID == EUnitID.C_WATERELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/water elementalist";
        }
        else if (_unitID == EUnitID.P_WATERELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/paragon water elementalist";
        }
        else if (_unitID == EUnitID.C_EARTHELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/earth elementalist";
        }
        else if (_unitID == EUnitID.P_EARTHELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/paragon earth elementalist";
        }
        else if (_unitID == EUnitID.C_SPEARMAN)
        {
            return "Prefabs/Units/spearmans/spear man";
        }
        else if (_unitID == EUnitID.C_LONGSPEARMAN)
        {
            return "Prefabs/Units/spearmans/longspear man";
        }
        else if (_unitID == EUnitID.C_EXECUTIONER)
        {
            return "Prefabs/Units/spearmans/executioner";
        }
        else if (_unitID == EUnitID.P_EXECUTIONER)
        {
            return "Prefabs/Units/spearmans/paragon executioner";
        }
        else if (_unitID == EUnitID.C_SPARTAN)
        {
            return "Prefabs/Units/spearmans/spartan";
        }
        else if (_unitID == EUnitID.P_SPARTAN)
        {
            return "Prefabs/Units/spearmans/paragon spartan";
        }
        else if (_unitID == EUnitID.C_JAVELINTHROWER)
        {
            return "Prefabs/Units/spearmans/javelin thrower";
        }
        else if (_unitID == EUnitID.C_SWEEPER)
        {
            return "Prefabs/Units/spearmans/sweeper";
        }
        else if (_unitID == EUnitID.P_SWEEPER)
        {
            return "Prefabs/Units/spearmans/paragon sweeper";
        }
        else if (_unitID == EUnitID.C_HASTATI)
        {
            return "Prefabs/Units/spearmans/hastati";
        }
        else if (_unitID == EUnitID.P_HASTATI)
        {
            return "Prefabs/Units/spearmans/paragon hastati";
        }
        else if (_unitID == EUnitID.C_GOLIATH)
        {
            return "Prefabs/Units/goliaths/goliath";
        }
        else if (_unitID == EUnitID.C_CYCLOPS)
        {
            return "Prefabs/Units/goliaths/cyclops";
        }
        else if (_unitID == EUnitID.C_GIGANTES)
        {
            return "Prefabs/Units/goliaths/gigantes";
        }
        else if (_unitID == EUnitID.P_GIGANTES)
        {
            return "Prefabs/Units/goliaths/paragon gigantes";
        }
        else if (_unitID == EUnitID.C_COLOSSUS)
        {
            return "Prefabs/Units/goliaths/colossus";
        }
        else if (_unitID == EUnitID.P_COLOSSUS)
        {
            return "Prefabs/Units/goliaths/paragon colossus";
        }
        else if (_unitID == EUnitID.C_TITIAN)
        {
            return "Prefabs/Units/goliaths/titan";
        }
        else if (_unitID == EUnitID.C_ATLAS)
        {
            return "Prefabs/Units/goliaths/atlas";
        }
        else if (_unitID == EUnitID.P_ATLAS)
        {
            return "Prefabs/Units/goliaths/paragon atlas";
        }
        else if (_unitID == EUnitID.C_STOMPER)
        {
            return "Prefabs/Units/goliaths/stomper";
        }
        else if (_unitID == EUnitID.P_STOMPER)
        {
            return "Prefabs/Units/goliaths/paragon stomper";
        }
        else if (_unitID == EUnitID.C_ROGUE)
        {
            return "Prefabs/Units/rogues/rogue";
        }
        else if (_unitID == EUnitID.C_PIRATE)
        {
            return "Prefabs/Units/rogues/pirate";
        }
        else if (_unitID == EUnitID.C_PIRATECAPTAIN)
        {
            return "Prefabs/Units/rogues/pirate captain";
        }
        else if (_unitID == EUnitID.P_PIRATECAPTAIN)
        {
            return "Prefabs/Units/rogues/paragon pirate captain";
        }
        else if (_unitID == EUnitID.C_PIRATESWORDSMAN)
        {
            return "Prefabs/Units/rogues/pirate swordman";
        }
        else if (_unitID == EUnitID.P_PIRATESWORDSMAN)
        {
            return "Prefabs/Units/rogues/paragon pirate swordman";
        }
        else if (_unitID == EUnitID.C_SHADOW)
        {
            return "Prefabs/Units/rogues/shadow";
        }
        else if (_unitID == EUnitID.C_NINJA)
        {
            return "Prefabs/Units/rogues/ninja";
        }
        else if (_unitID == EUnitID.P_NINJA)
        {
            return "Prefabs/Units/rogues/paragon ninja";
        }
        else if (_unitID == EUnitID.C_ASSASSIN)
        {
            return "Prefabs/Units/rogues/assassin";
        }
        else if (_unitID == EUnitID.P_ASSASSIN)
        {
            return "Prefabs/Units/rogues/paragon assassin";
        }
        else if (_unitID == EUnitID.C_DRUID)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.M_SWORDSMAN)
        {
            return "Prefabs/Units/swordmans/militia swordman";
        }
        else if (_unitID == EUnitID.M_ARCHER)
        {
            return "Prefabs/Units/archers/militia archer";
        }
        else if (_unitID == EUnitID.M_MAGE)
        {
            return "Prefabs/Units/mages/militia mage";
        }
        else if (_unitID == EUnitID.M_KNIGHT)
        {
            return "Prefabs/Units/knights/militia knight";
        }
        else if (_unitID == EUnitID.M_DEFENDER)
        {
            return "Prefabs/Units/defenders/militia defender";
        }
        else if (_unitID == EUnitID.M_ELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/militia elementalist";
        }
        else if (_unitID == EUnitID.M_SPEARMAN)
        {
            return "Prefabs/Units/spearmans/militia spearman";
        }
        else if (_unitID == EUnitID.M_GOLIATH)
        {
            return "Prefabs/Units/goliaths/militia goliath";
        }
        else if (_unitID == EUnitID.M_ROGUE)
        {
            return "Prefabs/Units/rogues/militia rogue";
        }
        
        else if (_unitID == EUnitID.C_Bandit_SWORDSMAN)
        {
            // Bandit and Rebel units reuse the line folders, and several Rebel branches return an
            // empty string.
            return "Prefabs/Units/swordmans/bandit swordman";
        }
        else if (_unitID == EUnitID.C_Rebel_SWORDSMAN)
        {
            return "Prefabs/Units/swordmans/enemy sword man";
        }
        else if (_unitID == EUnitID.C_Rebel_DESTROYER)
        {
            return "Prefabs/Units/swordmans/enemy destroyer";
        }
        else if (_unitID == EUnitID.C_Rebel_DEMOLISHER)
        {
            return "Prefabs/Units/swordmans/dread lord";
        }
        else if (_unitID == EUnitID.C_Rebel_BERSERKER)
        {
            return "Prefabs/Units/swordmans/enemy berserker";
        }
        else if (_unitID == EUnitID.C_Rebel_WARRIOR)
        {
            return "Prefabs/Units/swordmans/orc warrior";
        }
        else if (_unitID == EUnitID.C_Rebel_SWORDMASTER)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_SWORDDANCER)
        {
            return "Prefabs/Units/swordmans/orc dancer";
        }
        else if (_unitID == EUnitID.C_Rebel_ARCHER)
        {
            return "Prefabs/Units/archers/enemy archer";
        }
        else if (_unitID == EUnitID.C_Rebel_DRILLSHOOTER)
        {
            return "Prefabs/Units/archers/goblin archer";
        }
        else if (_unitID == EUnitID.C_Rebel_AUGERSHOOTER)
        {
            return "Prefabs/Units/archers/ballista";
        }
        else if (_unitID == EUnitID.C_Rebel_INTERCEPTOR)
        {
            return "Prefabs/Units/archers/enemy interceptor";
        }
        else if (_unitID == EUnitID.C_Rebel_ARCSHOOTER)
        {
            return "Prefabs/Units/archers/enemy arc shooter";
        }
        else if (_unitID == EUnitID.C_Rebel_HAWKEYE)
        {
            return "Prefabs/Units/archers/enemy hawkeye";
        }
        else if (_unitID == EUnitID.C_Rebel_STINGER)
        {
            return "Prefabs/Units/archers/enemy stinger";
        }
        else if (_unitID == EUnitID.C_Rebel_MAGE)
        {
            return "Prefabs/Units/mages/enemy mage";
        }
        else if (_unitID == EUnitID.C_Rebel_FIREMAGE)
        {
            return "Prefabs/Units/mages/enemy fire mage";
        }
        else if (_unitID == EUnitID.C_Rebel_FIREMASTER)
        {
            return "Prefabs/Units/mages/enemy fire master";
        }
        else if (_unitID == EUnitID.C_Rebel_DOOMCASTER)
        {
            return "Prefabs/Units/mages/enemy doomcaster";
        }
        else if (_unitID == EUnitID.C_Rebel_BLACKMAGE)
        {
            return "Prefabs/Units/mages/sorcerer";
        }
        else if (_unitID == EUnitID.C_Rebel_DEATHBRINGER)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_SILENCER)
        {
            return "Prefabs/Units/mages/enemy silencer";
        }
        else if (_unitID == EUnitID.C_Rebel_KNIGHT)
        {
            return "Prefabs/Units/knights/enemy knight";
        }
        else if (_unitID == EUnitID.C_Rebel_LANCEER)
        {
            return "Prefabs/Units/knights/ghost knight";
        }
        else if (_unitID == EUnitID.C_Rebel_STRIKER)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_STEELKNIGHT)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_ASSAULTKNIGHT)
        {
            return "Prefabs/Units/knights/enemy assault knight";
        }
        else if (_unitID == EUnitID.C_Rebel_DRAGONKNIGHT)
        {
            return "Prefabs/Units/knights/enemy dragon knight";
        }
        else if (_unitID == EUnitID.C_Rebel_BASHER)
        {
            return "Prefabs/Units/knights/beast boss";
        }
        else if (_unitID == EUnitID.C_Rebel_DEFENDER)
        {
            return "Prefabs/Units/defenders/enemy defender";
        }
        else if (_unitID == EUnitID.C_Rebel_PROTECTOR)
        {
            return "Prefabs/Units/defenders/rhinoceros";
        }
        else if (_unitID == EUnitID.C_Rebel_DREADNOUGHT)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_GUARDIAN)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_PALADIN)
        {
            return "Prefabs/Units/defenders/enemy paladin";
        }
        else if (_unitID == EUnitID.C_Rebel_SMASHER)
        {
            return "Prefabs/Units/defenders/crusher";
        }
        else if (_unitID == EUnitID.C_Rebel_SUPPRESSOR)
        {
            return "Prefabs/Units/defenders/enemy suppressor";
        }
        else if (_unitID == EUnitID.C_Rebel_ELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/enemy elementalist";
        }
        else if (_unitID == EUnitID.C_Rebel_COMBATELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/enemy combat elementalist";
        }
        else if (_unitID == EUnitID.C_Rebel_WINDELEMENTALIST)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_FIREELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/enemy fire elementalist";
        }
        else if (_unitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/enemy guardian elementalist";
        }
        else if (_unitID == EUnitID.C_Rebel_WATERELEMENTALIST)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_EARTHELEMENTALIST)
        {
            return "Prefabs/Units/Elementalists/enemy earth elementalist";
        }
        else if (_unitID == EUnitID.C_Rebel_HEALER)
        {
            // The only ID sent to the healers folder.
            return "Prefabs/Units/healers/healer";
        }
        else if (_unitID == EUnitID.C_Rebel_SPEARMAN)
        {
            return "Prefabs/Units/spearmans/enemy spear man";
        }
        else if (_unitID == EUnitID.C_Rebel_LONGSPEARMAN)
        {
            return "Prefabs/Units/spearmans/octo";
        }
        else if (_unitID == EUnitID.C_Rebel_EXECUTIONER)
        {
            return "Prefabs/Units/spearmans/moloch";
        }
        else if (_unitID == EUnitID.C_Rebel_SPARTAN)
        {
            return "Prefabs/Units/spearmans/enemy spartan";
        }
        else if (_unitID == EUnitID.C_Rebel_JAVELINTHROWER)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_SWEEPER)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_HASTATI)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_GOLIATH)
        {
            return "Prefabs/Units/goliaths/enemy goliath";
        }
        else if (_unitID == EUnitID.C_Rebel_CYCLOPS)
        {
            return "Prefabs/Units/goliaths/ogre";
        }
        else if (_unitID == EUnitID.C_Rebel_GIGANTES)
        {
            return "Prefabs/Units/goliaths/enemy gigantes";
        }
        else if (_unitID == EUnitID.C_Rebel_COLOSSUS)
        {
            return "Prefabs/Units/goliaths/enemy colossus";
        }
        else if (_unitID == EUnitID.C_Rebel_TITIAN)
        {
            return "Prefabs/Units/goliaths/enemy titan";
        }
        else if (_unitID == EUnitID.C_Rebel_ATLAS)
        {
            return "Prefabs/Units/goliaths/the rock";
        }
        else if (_unitID == EUnitID.C_Rebel_STOMPER)
        {
            return "Prefabs/Units/goliaths/enemy stomper";
        }
        else if (_unitID == EUnitID.C_Rebel_ROGUE)
        {
            return "Prefabs/Units/rogues/enemy rogue";
        }
        else if (_unitID == EUnitID.C_Rebel_PIRATE)
        {
            return "Prefabs/Units/rogues/skeleton warrior";
        }
        else if (_unitID == EUnitID.C_Rebel_PIRATESWORDSMAN)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_Rebel_PIRATECAPTAIN)
        {
            return "Prefabs/Units/rogues/enemy pirate captain";
        }
        else if (_unitID == EUnitID.C_Rebel_SHADOW)
        {
            return "Prefabs/Units/rogues/enemy shadow";
        }
        else if (_unitID == EUnitID.C_Rebel_NINJA)
        {
            return "Prefabs/Units/rogues/storm";
        }
        else if (_unitID == EUnitID.C_Rebel_ASSASSIN)
        {
            return "Prefabs/Units/rogues/enemy assassin";
        }
        else if (_unitID == EUnitID.C_Rebel_DRUID)
        {
            return string.Empty;
        }
        
        else if (_unitID == EUnitID.C_tutorial_SWORDSMAN)
        {
            // Tutorial units use their own prefabs in the line folders; the knight, healer,
            // goliath and rogue tutorial IDs return an empty string.
            return "Prefabs/Units/swordmans/sword monster";
        }
        else if (_unitID == EUnitID.C_tutorial_ARCHER)
        {
            return "Prefabs/Units/archers/archer monster";
        }
        else if (_unitID == EUnitID.C_tutorial_MAGE)
        {
            return "Prefabs/Units/mages/mage monster";
        }
        else if(_unitID == EUnitID.C_tutorial_KNIGHT)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_tutorial_DEFENDER)
        {
            return "Prefabs/Units/defenders/defender monster";
        }
        else if (_unitID == EUnitID.C_tutorial_HEALER)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_tutorial_SPEARMAN)
        {
            return "Prefabs/Units/spearmans/spear monster";
        }
        else if (_unitID == EUnitID.C_tutorial_GOLIATH)
        {
            return string.Empty;
        }
        else if (_unitID == EUnitID.C_tutorial_ROGUE)
        {
            return string.Empty;
        }

        else if (_unitID == EUnitID.C_Act_Boss_1)
        {
            // Act and dungeon bosses share the bosses folder.
            return "Prefabs/Units/bosses/red witch";
        }
        else if (_unitID == EUnitID.C_Act_Boss_2)
        {
            return "Prefabs/Units/bosses/miss orange";
        }
        else if (_unitID == EUnitID.C_Act_Boss_3)
        {
            return "Prefabs/Units/bosses/yellow witch";
        }
        else if (_unitID == EUnitID.C_Act_Boss_4)
        {
            return "Prefabs/Units/bosses/miss green";
        }
        else if (_unitID == EUnitID.C_Act_Boss_5)
        {
            return "Prefabs/Units/bosses/miss blue";
        }
        else if (_unitID == EUnitID.C_Act_Boss_6)
        {
            return "Prefabs/Units/bosses/miss indigo";
        }
        else if (_unitID == EUnitID.C_Act_Boss_7)
        {
            return "Prefabs/Units/bosses/miss purple";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_1)
        {
            return "Prefabs/Units/bosses/robin";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_2)
        {
            return "Prefabs/Units/bosses/baldeon";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_3)
        {
            return "Prefabs/Units/bosses/athos";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_4)
        {
            return "Prefabs/Units/bosses/black beard";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_5)
        {
            return "Prefabs/Units/bosses/vulcan";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_6)
        {
            return "Prefabs/Units/bosses/snow queen";
        }
        else if (_unitID == EUnitID.C_Dungeon_Boss_7)
        {
            return "Prefabs/Units/bosses/jack";
        }
        else if (_unitID == EUnitID.STAR_PIG)
        {
            // STAR_PIG sits directly under Prefabs/Units instead of a line folder.
            return "Prefabs/Units/StarPigForMachine";
        }

        //아직 없는 유닛
        return string.Empty;
    }

    /// <summary>
    /// Returns the promotion path ending at the given ID, from base class to that ID: one entry for
    /// a base, two for a second tier, three for a third tier and four for a paragon. Each base
    /// except C_DRUID branches into two second-tier classes, and each of those into two third-tier
    /// ones. Rebel, militia, boss and other unlisted IDs give an empty list.
    /// </summary>
    public static List<EUnitID> Get_Class_Tree(EUnitID _unitID)
    {
        // A new list is built on every call, so callers can change the result without affecting
        // other calls.
        List<EUnitID> tree = new List<EUnitID>();
        tree.Clear();

        // Example: P_DEMOLISHER yields C_SWORDSMAN, C_DESTROYER, C_DEMOLISHER, P_DEMOLISHER, in
        // that order.
        if (_unitID == EUnitID.C_SWORDSMAN)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DESTROYER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DEMOLISHER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_DESTROYER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_DEMOLISHER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_DESTROYER);
            tree.Add(EUnitID.C_DEMOLISHER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_BERSERKER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_DESTROYER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_BERSERKER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_DESTROYER);
            tree.Add(EUnitID.C_BERSERKER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_WARRIOR)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SWORDMASTER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_WARRIOR);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SWORDMASTER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_WARRIOR);
            tree.Add(EUnitID.C_SWORDMASTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SWORDDANCER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_WARRIOR);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SWORDDANCER)
        {
            tree.Add(EUnitID.C_SWORDSMAN);
            tree.Add(EUnitID.C_WARRIOR);
            tree.Add(EUnitID.C_SWORDDANCER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_ARCHER)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DRILLSHOOTER)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_AUGERSHOOTER)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_DRILLSHOOTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_AUGERSHOOTER)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_DRILLSHOOTER);
            tree.Add(EUnitID.C_AUGERSHOOTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_INTERCEPTOR)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_DRILLSHOOTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_INTERCEPTOR)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_DRILLSHOOTER);
            tree.Add(EUnitID.C_INTERCEPTOR);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_ARCSHOOTER)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_HAWKEYE)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_ARCSHOOTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_HAWKEYE)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_ARCSHOOTER);
            tree.Add(EUnitID.C_HAWKEYE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_STINGER)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_ARCSHOOTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_STINGER)
        {
            tree.Add(EUnitID.C_ARCHER);
            tree.Add(EUnitID.C_ARCSHOOTER);
            tree.Add(EUnitID.C_STINGER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_MAGE)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_FIREMAGE)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_FIREMASTER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_FIREMAGE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_FIREMASTER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_FIREMAGE);
            tree.Add(EUnitID.C_FIREMASTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DOOMCASTER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_FIREMAGE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_DOOMCASTER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_FIREMAGE);
            tree.Add(EUnitID.C_DOOMCASTER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_BLACKMAGE)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DEATHBRINGER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_BLACKMAGE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_DEATHBRINGER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_BLACKMAGE);
            tree.Add(EUnitID.C_DEATHBRINGER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SILENCER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_BLACKMAGE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SILENCER)
        {
            tree.Add(EUnitID.C_MAGE);
            tree.Add(EUnitID.C_BLACKMAGE);
            tree.Add(EUnitID.C_SILENCER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_KNIGHT)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_LANCER)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_STRIKER)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_LANCER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_STRIKER)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_LANCER);
            tree.Add(EUnitID.C_STRIKER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_STEELKNIGHT)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_LANCER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_STEELKNIGHT)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_LANCER);
            tree.Add(EUnitID.C_STEELKNIGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_ASSAULTKNIGHT)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DRAGONKNIGHT)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_ASSAULTKNIGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_DRAGONKNIGHT)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_ASSAULTKNIGHT);
            tree.Add(EUnitID.C_DRAGONKNIGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_BASHER)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_ASSAULTKNIGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_BASHER)
        {
            tree.Add(EUnitID.C_KNIGHT);
            tree.Add(EUnitID.C_ASSAULTKNIGHT);
            tree.Add(EUnitID.C_BASHER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DEFENDER)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_PROTECTOR)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DREADNAUGHT)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PROTECTOR);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_DREADNAUGHT)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PROTECTOR);
            tree.Add(EUnitID.C_DREADNAUGHT);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_GUARDIAN)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PROTECTOR);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_GUARDIAN)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PROTECTOR);
            tree.Add(EUnitID.C_GUARDIAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_PALADIN)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SMASHER)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PALADIN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SMASHER)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PALADIN);
            tree.Add(EUnitID.C_SMASHER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SUPPRESSOR)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PALADIN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SUPPRESSOR)
        {
            tree.Add(EUnitID.C_DEFENDER);
            tree.Add(EUnitID.C_PALADIN);
            tree.Add(EUnitID.C_SUPPRESSOR);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_ELEMENTALIST)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_COMBATELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_WINDELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_COMBATELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_WINDELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_COMBATELEMENTALIST);
            tree.Add(EUnitID.C_WINDELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_FIREELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_COMBATELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_FIREELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_COMBATELEMENTALIST);
            tree.Add(EUnitID.C_FIREELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_GUARDIANELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_WATERELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_GUARDIANELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_WATERELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_GUARDIANELEMENTALIST);
            tree.Add(EUnitID.C_WATERELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_EARTHELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_GUARDIANELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_EARTHELEMENTALIST)
        {
            tree.Add(EUnitID.C_ELEMENTALIST);
            tree.Add(EUnitID.C_GUARDIANELEMENTALIST);
            tree.Add(EUnitID.C_EARTHELEMENTALIST);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SPEARMAN)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_LONGSPEARMAN)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_EXECUTIONER)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_LONGSPEARMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_EXECUTIONER)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_LONGSPEARMAN);
            tree.Add(EUnitID.C_EXECUTIONER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SPARTAN)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_LONGSPEARMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SPARTAN)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_LONGSPEARMAN);
            tree.Add(EUnitID.C_SPARTAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_JAVELINTHROWER)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SWEEPER)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_JAVELINTHROWER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_SWEEPER)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_JAVELINTHROWER);
            tree.Add(EUnitID.C_SWEEPER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_HASTATI)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_JAVELINTHROWER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_HASTATI)
        {
            tree.Add(EUnitID.C_SPEARMAN);
            tree.Add(EUnitID.C_JAVELINTHROWER);
            tree.Add(EUnitID.C_HASTATI);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_GOLIATH)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_CYCLOPS)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_GIGANTES)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_CYCLOPS);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_GIGANTES)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_CYCLOPS);
            tree.Add(EUnitID.C_GIGANTES);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_COLOSSUS)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_CYCLOPS);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_COLOSSUS)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_CYCLOPS);
            tree.Add(EUnitID.C_COLOSSUS);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_TITIAN)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(_unitID);

        }
        else if (_unitID == EUnitID.C_ATLAS)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_TITIAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_ATLAS)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_TITIAN);
            tree.Add(EUnitID.C_ATLAS);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_STOMPER)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_TITIAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_STOMPER)
        {
            tree.Add(EUnitID.C_GOLIATH);
            tree.Add(EUnitID.C_TITIAN);
            tree.Add(EUnitID.C_STOMPER);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_ROGUE)
        {
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_PIRATE)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_PIRATESWORDSMAN)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_PIRATE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_PIRATESWORDSMAN)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_PIRATE);
            tree.Add(EUnitID.C_PIRATESWORDSMAN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_PIRATECAPTAIN)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_PIRATE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_PIRATECAPTAIN)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_PIRATE);
            tree.Add(EUnitID.C_PIRATECAPTAIN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_SHADOW)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_NINJA)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_SHADOW);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_NINJA)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_SHADOW);
            tree.Add(EUnitID.C_NINJA);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_ASSASSIN)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_SHADOW);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.P_ASSASSIN)
        {
            tree.Add(EUnitID.C_ROGUE);
            tree.Add(EUnitID.C_SHADOW);
            tree.Add(EUnitID.C_ASSASSIN);
            tree.Add(_unitID);
        }
        else if (_unitID == EUnitID.C_DRUID)
        {
            // C_DRUID appears only as a one-entry path with no promotions listed.
            tree.Add(_unitID);
        }

        return tree;
    }

    /// <summary>
    /// Computes salary from how far the base stats exceed 10, the recruit bonuses, addPoint and
    /// three traits, weighted 150 per stat point and 60 per trait point. The sum is scaled by 0.035
    /// and then by PlayerData.instance.Salary_ratio. Each step truncates toward zero, and stats
    /// below 10 subtract from the stat term, so the result can be zero or below.
    /// </summary>
    public static int Get_Salary(CharactorUI unitUI)
    {
        int a = 0;
        float ratio = 0.035f;
        int b1 = 0;
        int b2 = 0;

        // The base stat term is (VITAL - 10) + (ATK - 10) + (DEF - 10), truncated once as a whole;
        // stats 14, 12 and 11 give 4 + 2 + 1 = 7.
        b2 += (int)(unitUI.VITAL - 10f + (unitUI.ATK - 10f) + (unitUI.DEF - 10f));
        // The bonus sum is truncated on its own, so 1.5 + 1.5 + 0 adds 3 while 1.4 + 0.4 + 0 adds
        // 1.
        b2 += (int)(unitUI.VITAL_ADD + unitUI.ATK_ADD + unitUI.DEF_ADD);
        b2 += unitUI.addPoint;

        int b3 = 0;
        // The trait term adds the integer values of intelligence, physical and courages.
        b3 += (int)unitUI.intelligence + (int)unitUI.physical + (int)unitUI.courages;
        
        // Example: stat term 10 (7 from stats plus bonuses of 3) and traits 1 + 2 + 1 = 4 give
        // (1500 + 240) * 0.035 = 60.9, truncated to 60 before Salary_ratio is applied.
        a = (int)((b1 + (b2 * 150) + (b3 * 60)) * ratio);
        // With Salary_ratio 1.5 the example's 60 becomes 90. The ratio is applied to the already
        // truncated value, so fractions from the first step are lost.
        a = (int)(a * PlayerData.instance.Salary_ratio);

        return a;
    }

    /// <summary>
    /// Same formula as the overload above, but with the ratio doubled to 0.07 and tempPoint added
    /// to the stat term.
    /// </summary>
    public static int Get_Salary(CharactorUI unitUI, float tempPoint)
    {
        int a = 0;
        float ratio = 0.07f;
        int b1 = 0;
        int b2 = 0;

        b2 += (int)(unitUI.VITAL - 10f + (unitUI.ATK - 10f) + (unitUI.DEF - 10f));
        b2 += (int)(unitUI.VITAL_ADD + unitUI.ATK_ADD + unitUI.DEF_ADD);
        b2 += unitUI.addPoint;
        // tempPoint is truncated on its own, so 2.9 adds 2.
        b2 += (int)tempPoint;

        int b3 = 0;
        b3 += (int)unitUI.intelligence + (int)unitUI.physical + (int)unitUI.courages;

        // Example with the earlier unit and tempPoint 2: stat term 12, (1800 + 240) * 0.07 =
        // 142.8, truncated to 142 before Salary_ratio.
        a = (int)((b1 + (b2 * 150) + (b3 * 60)) * ratio);
        a = (int)(a * PlayerData.instance.Salary_ratio);

        return a;
    }
}
