/*
 * Holds fixed stats for eight unit kinds and the string IDs that tag red and blue units. Each kind
 * is stored twice: as separate constants and as a string array in the same order with the range
 * appended, so both copies must be edited together. Nothing here contains logic.
 */
using UnityEngine;

/*************************单位信息*************************/
public class TheUnitInfo
{
    /*************单位ID符号与编码***************/

    public const string R_I = "11";
    /// <summary>
    /// Red IDs are 1 followed by the kind's code digit, so R_MI is "1" plus MI_Code '2', giving
    /// "12".
    /// </summary>
    public const string R_MI = "12";
    public const string R_P = "13";
    public const string R_LT = "14";
    public const string R_A = "15";
    public const string R_MT = "16";
    public const string R_HT = "17";
    public const string R_R = "18";

    /// <summary>
    /// Blue IDs follow the red pattern with a leading 2 instead of 1, so B_LT is "2" plus LT_Code
    /// '4', giving "24".
    /// </summary>
    public const string B_I = "21";
    public const string B_MI = "22";
    public const string B_P = "23";
    public const string B_LT = "24";
    public const string B_A = "25";
    public const string B_MT = "26";
    public const string B_HT = "27";
    public const string B_R = "28";

    public const string SE = "SE";



    /*************单位范围***************/
    public static int[] I_Range = { 1, 1 };
    /// <summary>
    /// Each range array is {min, max}: R_Range {2, 3} matches the "2~3" in R_All. The arrays are
    /// public static and mutable, so a write through any reference changes the range for every
    /// reader.
    /// </summary>
    public static int[] MI_Range = { 1, 1 };
    public static int[] P_Range = { 1, 1 };
    public static int[] LT_Range = { 1, 1 };
    public static int[] A_Range = { 2, 2 };
    public static int[] MT_Range = { 1, 1 };
    public static int[] HT_Range = { 1, 1 };
    public static int[] R_Range = { 2, 3 };

    /// <summary>
    /// Equals the kinds per side: code digits '1' to '8', red IDs 11 to 18 and blue IDs 21 to 28.
    /// </summary>
    public const int unit_type_num = 8;

    /***********步兵信息*******************/
    public const string I_discription = "步兵";
    /// <summary>
    /// Type is either 生物 or 装甲, the same split the terrain table uses for its B and A movement
    /// costs.
    /// </summary>
    public const string I_type = "生物";
    public const char I_Code = '1';
    public const int I_Cost = 100;
    public const int I_AP = 4;
    public const int I_HP = 40;
    public const int I_BATK = 20;
    public const int I_AATK = 5;
    public const int I_Sight = 3;
    /// <summary>
    /// Layout: [0] description, [1] type, [2] cost, [3] AP, [4] HP, [5] BATK, [6] AATK, [7] sight,
    /// [8] range, all as strings; "1" at [8] is I_Range's single value because min equals max.
    /// </summary>
    public static string[] I_All = { "步兵", "生物", "100", "4", "40", "20", "5", "3", "1" };

    /*********机械化步兵信息******************/
    public const string MI_discription = "机械化步兵";
    public const string MI_type = "生物";
    public const char MI_Code = '2';
    public const int MI_Cost = 200;
    public const int MI_AP = 4;
    public const int MI_HP = 50;
    public const int MI_BATK = 30;
    public const int MI_AATK = 30;
    public const int MI_Sight = 3;
    public static string[] MI_All = { "机械化步兵", "生物", "200", "4", "50", "30", "30", "3", "1" };

    /*************装甲车信息*******************/
    public const string P_discription = "装甲车";
    public const string P_type = "装甲";
    public const char P_Code = '3';
    public const int P_Cost = 300;
    public const int P_AP = 8;
    public const int P_HP = 55;
    public const int P_BATK = 30;
    public const int P_AATK = 20;
    public const int P_Sight = 3;
    public static string[] P_All = { "装甲车", "装甲", "300", "8", "55", "30", "20", "3", "1" };

    /**************轻坦克信息******************/
    public const string LT_discription = "轻坦克";
    public const string LT_type = "装甲";
    public const char LT_Code = '4';
    public const int LT_Cost = 500;
    public const int LT_AP = 6;
    public const int LT_HP = 60;
    public const int LT_BATK = 30;
    public const int LT_AATK = 30;
    public const int LT_Sight = 2;
    public static string[] LT_All = { "轻坦克", "装甲", "500", "6", "60", "30", "30", "2", "1" };

    /**************火炮信息******************/
    public const string A_discription = "火炮";
    public const string A_type = "装甲";
    public const char A_Code = '5';
    public const int A_Cost = 600;
    public const int A_AP = 5;
    public const int A_HP = 50;
    public const int A_BATK = 40;
    public const int A_AATK = 40;
    public const int A_Sight = 2;
    public static string[] A_All = { "火炮", "装甲", "600", "5", "50", "40", "40", "2", "2" };

    /**************中坦克信息******************/
    public const string MT_discription = "中坦克";
    public const string MT_type = "装甲";
    public const char MT_Code = '6';
    public const int MT_Cost = 800;
    public const int MT_AP = 6;
    public const int MT_HP = 80;
    public const int MT_BATK = 40;
    public const int MT_AATK = 40;
    public const int MT_Sight = 2;
    public static string[] MT_All = { "中坦克", "装甲", "800", "6", "80", "40", "40", "2", "1" };

    /**************重坦克信息******************/
    public const string HT_discription = "重坦克";
    public const string HT_type = "装甲";
    public const char HT_Code = '7';
    public const int HT_Cost = 1000;
    public const int HT_AP = 5;
    public const int HT_HP = 100;
    public const int HT_BATK = 40;
    public const int HT_AATK = 50;
    public const int HT_Sight = 2;
    public static string[] HT_All = { "重坦克", "装甲", "1000", "5", "100", "40", "50", "2", "1" };

    /**************火箭车信息******************/
    public const string R_discription = "火箭车";
    public const string R_type = "装甲";
    public const char R_Code = '8';
    public const int R_Cost = 900;  //射程为2~3
    public const int R_AP = 5;
    public const int R_HP = 50;
    public const int R_BATK = 40;
    public const int R_AATK = 50;
    public const int R_Sight = 2;
    /// <summary>
    /// Only this entry writes its range as "2~3", because R_Range's minimum and maximum differ;
    /// reading index 8 as a plain integer does not work for it.
    /// </summary>
    public static string[] R_All = { "火箭车", "装甲", "900", "5", "50", "40", "50", "2", "2~3" };
}
