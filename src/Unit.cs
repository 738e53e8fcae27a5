/*
 * Plain data class for one unit. Each private field is exposed through a read-write property with
 * no checks, and showinfo joins the fields into one status line for the UI.
 */
using UnityEngine;
using UnityEngine.UI;

//单位数据
public class Unit
{
    
    private string basic_Discription;//单位描述
    private int basic_Cost;//单位金钱-电脑

    private int basic_AP;//单位AP上限
    private int current_AP;

    private int basic_HP;//单位HP上限
    private int current_HP;

    private int basic_BATK;//对人攻击力
    private int basic_AATK;//对甲攻击力

    private int basic_Sight;//单位视野范围
    private int[] basic_Range;//单位攻击范围

    /// <summary>
    /// Stays null until assigned; nothing shown here reads it.
    /// </summary>
    private int[] location;//单位位置

    /// <summary>
    /// Stays at its default of 0, the player side, unless set elsewhere.
    /// </summary>
    private int camp;//单位阵营 0.玩家 1.AI

    private char code;//型号代号

    private bool strikeBack;//反击 false不反击

    private string armor;//装甲类型

    private bool fired;//未射击-true

    private string state;//单位状态


    public string Basic_Discription { get { return basic_Discription; } set { basic_Discription = value; } }

    public int Basic_Cost { get { return basic_Cost; } set { basic_Cost = value; } }

    public int Basic_AP { get { return basic_AP; } set { basic_AP = value; } }

    /// <summary>
    /// The setters apply no bounds, so Current_AP and Current_HP accept any value, including values
    /// above their maximums.
    /// </summary>
    public int Current_AP { get { return current_AP; } set { current_AP = value; } }

    public int Basic_HP { get { return basic_HP; } set { basic_HP = value; } }

    public int Current_HP { get { return current_HP; } set { current_HP = value; } }

    public int Basic_BATK { get { return basic_BATK; } set { basic_BATK = value; } }

    public int Basic_AATK { get { return basic_AATK; } set { basic_AATK = value; } }

    public int Basic_Sight { get { return basic_Sight; } set { basic_Sight = value; } }

    public int[] Basic_Range { get { return basic_Range; } set { basic_Range = value; } }

    public int[] Location { get { return location; } set { location = value; } }

    public int Camp { get { return camp; } set { camp = value; } }

    public char Code { get { return code; } set { code = value; } }

    public bool StrikeBack { get { return strikeBack; } set { strikeBack = value; } }

    public string Armor { get { return armor; } set { armor = value; } }

    public bool Fired { get { return fired; } set { fired = value; } }

    public string State { get { return state; } set { state = value; } }

    //以下为方法
    //输出信息
    public string showinfo()
    {
        // Requires Basic_Range to hold at least two entries. A new HeavyTank gives 重坦克(装甲)
        // HP:100/100 AP:5/5 对人:40 对甲:50, then its two range values.
        return Basic_Discription+"("+Armor+") "+"HP:"+Current_HP+"/"+Basic_HP+" AP:"+Current_AP+"/"+Basic_AP+" 对人:"+Basic_BATK+" 对甲:"+Basic_AATK+" 射程:"+Basic_Range[0]+"~"+Basic_Range[1];
    }

}
