/*
 * Defines the eight unit types as Unit subclasses whose constructors set fixed stats: cost, action
 * points, hit points, attack against armor and against infantry, sight, range, a one-character
 * code and an armor type. Current AP and HP start equal to their maximums, and no constructor sets
 * Camp or Location.
 */
using UnityEngine;

public class Artillery : Unit
{

    public Artillery()
    {
        Basic_Discription = "火炮";
        Basic_Cost = 600;//AI专用

        Basic_AP = 5;
        Current_AP = 5;

        Basic_HP = 50;
        Current_HP = 50;

        Basic_AATK = 40;//对甲攻击
        Basic_BATK = 40;//对人攻击

        Basic_Sight = 2;

        // The range comes from TheUnitInfo. showinfo prints its first two elements as a min~max
        // span, so the array needs at least two entries.
        Basic_Range = TheUnitInfo.A_Range;
        // Each type has its own code character, from '1' to '8'.
        Code = '5';
        // Artillery and RocketCar are the only types with StrikeBack false.
        StrikeBack = false;//反击

        // Every type uses this armored string except Infantry and MechanizedInfantry, which use
        // the biological one.
        Armor = "装甲";//默认

        // Fired starts false and State starts empty in every type.
        Fired = false;
        State = "";
    }
}
public class HeavyTank : Unit
{
    public HeavyTank()
    {
        Basic_Discription = "重坦克";
        Basic_Cost = 1000;//AI专用

        Basic_AP = 5;
        Current_AP = 5;

        // HeavyTank has the most HP, 100, and the highest cost, 1000.
        Basic_HP = 100;
        Current_HP = 100;

        Basic_AATK = 50;//对甲攻击
        Basic_BATK = 40;//对人攻击

        Basic_Sight = 2;

        Basic_Range = TheUnitInfo.HT_Range;
        Code = '7';
        StrikeBack = true;//反击

        Armor = "装甲";//默认

        Fired = false;
        State = "";
    }
}
public class Infantry : Unit
{

    public Infantry()
    {
        Basic_Discription = "步兵";
        Basic_Cost = 100;//AI专用

        Basic_AP = 4;
        Current_AP = 4;

        // Infantry is the cheapest type at 100. It pairs an armor attack of only 5 with 20 against
        // infantry.
        Basic_HP = 40;
        Current_HP = 40;

        Basic_AATK = 5;//对甲攻击
        Basic_BATK = 20;//对人攻击

        Basic_Sight = 3;

        Basic_Range = TheUnitInfo.I_Range;
        Code = '1';
        StrikeBack = true;//反击

        Armor = "生物";//默认

        Fired = false;
        State = "";
    }
}
public class LightTank : Unit
{

    public LightTank()
    {
        Basic_Discription = "轻坦克";
        Basic_Cost = 500;//AI专用

        Basic_AP = 6;
        Current_AP = 6;

        Basic_HP = 60;
        Current_HP = 60;

        Basic_AATK = 30;//对甲攻击
        Basic_BATK = 30;//对人攻击

        Basic_Sight = 2;

        Basic_Range = TheUnitInfo.LT_Range;
        Code = '4';
        StrikeBack = true;//反击

        Armor = "装甲";//默认

        Fired = false;
        State = "";
    }

}
public class MechanizedInfantry : Unit
{
    public MechanizedInfantry()
    {
        Basic_Discription = "机械化步兵";
        Basic_Cost = 200;//AI专用

        Basic_AP = 4;
        Current_AP = 4;

        Basic_HP = 50;
        Current_HP = 50;

        Basic_AATK = 30;//对甲攻击
        Basic_BATK = 30;//对人攻击

        Basic_Sight = 3;

        Basic_Range = TheUnitInfo.MI_Range;
        Code = '2';
        StrikeBack = true;//反击

        Armor = "生物";//默认

        Fired = false;
        State = "";
    }
}
public class MediumTank : Unit
{

    public MediumTank()
    {
        Basic_Discription = "中坦克";
        Basic_Cost = 800;//AI专用

        Basic_AP = 6;
        Current_AP = 6;

        Basic_HP = 80;
        Current_HP = 80;

        Basic_AATK = 40;//对甲攻击
        Basic_BATK = 40;//对人攻击

        Basic_Sight = 2;

        Basic_Range = TheUnitInfo.MT_Range;
        Code = '6';
        StrikeBack = true;//反击

        Armor = "装甲";//默认

        Fired = false;
        State = "";
    }
}
public class ArmoredCar : Unit
{
    public ArmoredCar()
    {
        Basic_Discription = "装甲车";
        Basic_Cost = 300;//AI专用

        // ArmoredCar has the most AP of any type, 8.
        Basic_AP = 8;
        Current_AP = 8;

        Basic_HP = 55;
        Current_HP = 55;

        Basic_AATK = 20;//对甲攻击
        Basic_BATK = 30;//对人攻击

        Basic_Sight = 3;

        Basic_Range = TheUnitInfo.P_Range;
        Code = '3';
        StrikeBack = true;//反击

        Armor = "装甲";//默认

        Fired = false;
        State = "";
    }
}
public class RocketCar : Unit
{

    public RocketCar()
    {
        Basic_Discription = "火箭车";
        Basic_Cost = 900;//AI专用

        Basic_AP = 5;
        Current_AP = 5;

        Basic_HP = 50;
        Current_HP = 50;

        Basic_AATK = 50;//对甲攻击
        Basic_BATK = 40;//对人攻击

        Basic_Sight = 2;

        Basic_Range = TheUnitInfo.R_Range;
        Code = '8';
        StrikeBack = false;//反击

        Armor = "装甲";//默认

        Fired = false;
        State = "";
    }
}
