/*
 * Checks the game's rules in two ways: some tests make units straight from prefabs and call the
 * game manager's cost, reach, range and damage methods, while others play through the host with
 * clicks and key presses. Results are read back from unit stats, the player list and the resource
 * panel text. Every test shares the one scene and its game manager, and the cell a unit stands on
 * is always its position divided by two.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: movement, damage, training, income and victory.</summary>
public class RuleTests : Play
{
    /// <summary>A unit of the given type made from a prefab, standing on cell (i, j).</summary>
    static GameObject Soldier(GameObject prefab, Unit stats, int i, int j)
    {
        GameObject unit = Object.Instantiate(prefab);
        unit.GetComponent<UnitControl>().Un = stats;
        unit.tag = "Player";
        // The unit stands at the centre of cell (i, j), so UnitAt finds it again: i = 3 gives x =
        // 7, and 7 / 2 is 3 as an integer.
        unit.transform.position = new Vector3(i * 2 + 1, 0, j * 2 + 1);
        return unit;
    }

    static void Exchange(GameObject attacker, GameObject defender)
    {
        // dmgExchange takes no arguments and reads both sides from these two fields, so they must
        // be set before it is called.
        Game.GetAttacker = attacker;
        Game.GetAttackTarget = defender;
        Game.dmgExchange();
    }

    static int HP(GameObject unit)
    {
        return unit.GetComponent<UnitControl>().Un.Current_HP;
    }

    [Fact]
    public void TerrainCostsDependOnArmour()
    {
        GameObject infantry = Soldier(Game.R_I, new Infantry(), 0, 0), tank = Soldier(Game.R_LT, new LightTank(), 0, 1);
        int[] codes = { 1, 2, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
        // Each expected number is the AP a step onto that terrain code takes from a unit holding
        // 100. A cost of 100 means the call returned 0, leaving the unit nothing.
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 100, 100, 4, 1, 3 }, codes.Select(c => 100 - Game.CalculateAPCost(c, 100, infantry)));
        Assert.Equal(new[] { 1, 1, 2, 2, 5, 4, 100, 100, 100, 100, 1, 5 }, codes.Select(c => 100 - Game.CalculateAPCost(c, 100, tank)));
        Assert.Equal(-1, Game.CalculateAPCost(0, 100, infantry));
    }

    [Fact]
    public void MovementSearchStaysInsideTheMapCorners()
    {
        GameObject low = Soldier(Game.R_I, new Infantry(), 0, 0), high = Soldier(Game.R_I, new Infantry(), 13, 13);
        // Entries print as e[1],e[0]:AP left, and their order is asserted. The start keeps the
        // infantry's full 4, each step spends 2, and no cell past either corner is listed.
        Assert.Equal(new[] { "0,0:4", "0,1:2", "1,0:2", "0,2:0", "2,0:0" }, Game.movepre(low, Map01.map01).Select(e => e[1] + "," + e[0] + ":" + e[2]));
        Assert.Equal(new[] { "13,13:4", "13,12:2", "12,13:2", "13,11:0", "11,13:0" }, Game.movepre(high, Map01.map01).Select(e => e[1] + "," + e[0] + ":" + e[2]));
    }

    [Fact]
    public void MovementSearchCarriesACheaperRouteOnToTheCellsBeyond()
    {
        // (6, 5) is first reached through the wood at (5, 5) with 0 AP, later along the road through (6, 4) with 2.
        GameObject car = Soldier(Game.R_P, new ArmoredCar(), 3, 6);
        string[] reach = Game.movepre(car, Map01.map01).Select(e => e[1] + "," + e[0] + ":" + e[2]).ToArray();
        // These two cells are reachable only if the 2 AP from the road arrival at (6, 5) is passed
        // on, since the first arrival there leaves 0.
        Assert.Contains("6,6:1", reach);
        Assert.Contains("7,6:0", reach);
    }

    [Fact]
    public void MoveIntoAnOccupiedCellIsRefused()
    {
        Type("click 3 13", "press I", "click 3 13", "press move", "click 7 13", "wait 1", "press end", "press end");
        Type("click 3 13", "press I", "click 3 13", "press move", "click 7 13", "wait 1");
        // Both units are trained on cell (1, 6). The second still has all 4 AP, which shows its
        // move onto the first one's cell was refused.
        Assert.Equal(4, Stats(1, 6).Current_AP);
    }

    [Fact]
    public void AttackRangeIsTheRingBetweenItsBoundsInsideTheMap()
    {
        GameObject rockets = Soldier(Game.R_R, new RocketCar(), 0, 0);
        // Every listed cell is two or three steps from the corner, counting rows plus columns. The
        // list is sorted because its order is not asserted.
        Assert.Equal(new[] { "0,2", "0,3", "1,1", "1,2", "2,0", "2,1", "3,0" }, Game.attackpre(rockets, Map01.map01).Select(c => c[1] + "," + c[0]).OrderBy(c => c));
    }

    [Fact]
    public void DamageFollowsArmourAndTerrainAndStrikeBackIsHalfUnlessEitherCannot()
    {
        GameObject infantry = Soldier(Game.R_I, new Infantry(), 2, 6);      // road, 1.1
        GameObject tank = Soldier(Game.B_LT, new LightTank(), 0, 3);        // forest, 0.8
        GameObject artillery = Soldier(Game.R_A, new Artillery(), 0, 0);    // plain, 1.0
        GameObject target = Soldier(Game.B_I, new Infantry(), 1, 9);        // village, 0.7
        GameObject rockets = Soldier(Game.B_R, new RocketCar(), 5, 9);      // river, 1.2
        Type("wait 0.02");

        Exchange(infantry, tank);
        Assert.Equal((56, 24), (HP(tank), HP(infantry)));       // 5 x 0.8; 30 x 1.1 x 0.5
        Exchange(artillery, target);
        Assert.Equal((12, 50), (HP(target), HP(artillery)));    // 40 x 0.7; none back
        Exchange(infantry, rockets);
        Assert.Equal((44, 24), (HP(rockets), HP(infantry)));    // 5 x 1.2; none back
    }

    [Fact]
    public void AnAttackOrderOnAnAllyFiresAtNothingAfterARefusedOrder()
    {
        RedMarches("23 15", "click 25 15", "press I");
        Type("click 3 13", "press MI", "click 23 15", "press attack", "click 25 15", "wait 1");
        Type("click 23 15", "press attack", "click 25 15", "wait 1");
        // The medium infantry on red's base is ordered to attack red's own infantry at (11, 7).
        // Nothing is fired, and the HP values show only the earlier attacks on blue.
        Assert.DoesNotContain("fire", Type("click 3 13", "press attack", "click 23 15", "wait 1"));
        Assert.Equal((29, 26, 50), (Stats(11, 7).Current_HP, Stats(12, 7).Current_HP, Stats(1, 6).Current_HP));
    }

    [Fact]
    public void TrainingIsRefusedForShortFundsAnOccupiedBaseOrAFullPopulation()
    {
        Type("click 3 13", "press MI");
        Assert.Empty(Game.GetPlayer);
        // Clicking 2.2 12.2 still lands on cell (1, 6), the base, which now holds the first
        // infantry, so the second order is refused.
        Type("click 3 13", "press I", "press end", "press end", "click 2.2 12.2", "press I");
        Assert.Single(Game.GetPlayer);
        Assert.Equal("资源面板(红):资金：200人口：1/10回合数：2", TextOf("ResText"));

        Type("click 3 13", "press move", "click 9 13", "wait 2");
        // Nine units added by hand bring red to 10 of 10, so the next order is refused.
        for (int i = 0; i < 9; i++) Game.GetPlayer.Add(Soldier(Game.R_I, new Infantry(), i, 0));
        Type("click 3 13", "press I");
        Assert.Equal(10, Game.GetPlayer.Count);
        Type("press end", "press end");
        // From 200 to 500 is exactly round 3's income of 300, so nothing was spent on the refused
        // orders.
        Assert.Equal("资源面板(红):资金：500人口：10/10回合数：3", TextOf("ResText"));
    }

    [Fact]
    public void IncomeIsRoundTimesHundredUpToRoundTenThenAThousand()
    {
        // Eighteen turn ends are nine rounds of two turns each, which brings the game to round 10.
        for (int i = 0; i < 18; i++) Type("press end");
        Assert.Equal("资源面板(红):资金：5500人口：0/10回合数：10", TextOf("ResText"));
        // One more round adds 1000 rather than the 1100 that round 11 times 100 would give.
        Type("press end", "press end");
        Assert.Equal("资源面板(红):资金：6500人口：0/10回合数：11", TextOf("ResText"));
    }

    [Fact]
    public void OnlyAnEnemyOnTheBaseWinsAndBlueWinsInBlue()
    {
        Type("click 3 13", "press I", "press end", "press end");
        // Red's own infantry standing on red's base does not end the game.
        Assert.False(Game.victoryPanel.activeSelf);

        Type("click 3 13", "press move", "click 9 13", "wait 2", "press end", "click 25 15", "press I");
        // Blue's new infantry is moved straight to x = 3, z = 13, which is red's base cell (1, 6).
        UnitAt(12, 7).transform.position = new Vector3(3, 0, 13);
        Type("press end");
        UnityEngine.UI.Text victory = Game.victoryPanel.GetComponentInChildren<UnityEngine.UI.Text>();
        Assert.Equal(("蓝色玩家胜利！", Color.blue), (victory.text, victory.color));
    }
}
