/*
 * Plays the game through the host's typed commands and checks what it shows: label texts, open
 * tables, units' cells and stats, and printed sounds. Commands take world x and z on the ground,
 * while the unit lookups take map cells two world units wide, so click 3 13 lands on cell (1, 6),
 * red's base. Timings follow the host: a click waits 0.25 s before pressing, and each frame is
 * 0.02 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the host's commands.</summary>
public class JobTests : Play
{
    [Fact]
    public void StartOpensRedsFirstRound()
    {
        Assert.Equal("资源面板(红):资金：100人口：0/10回合数：1", TextOf("ResText"));
        Assert.Contains("sound: end turn", Printed);
    }

    [Fact]
    public void TrainingPutsTheUnitOnTheBaseForItsCost()
    {
        Type("click 3 13");
        Assert.True(Game.trainingTable.activeSelf);
        Type("press I");
        Assert.Equal("R_I", UnitAt(1, 6).name);
        // Funds fall from 100 to 0 and population rises to 1/10, so this unit costs 100.
        Assert.Equal("资源面板(红):资金：0人口：1/10回合数：1", TextOf("ResText"));
        Assert.False(Game.trainingTable.activeSelf);

        Type("press end", "click 25 15", "rclick");
        Assert.False(Game.trainingTable.activeSelf);
    }

    [Fact]
    public void ClickingOwnUnitShowsOrdersAndGroundClosesThem()
    {
        Type("click 3 13", "press I", "click 3 13");
        Assert.True(Game.orderTable.activeSelf);
        Type("click 20 20");
        Assert.False(Game.orderTable.activeSelf);
    }

    [Fact]
    public void MoveWalksAlongThePathAndKeepsTheUnspentAP()
    {
        Type("click 3 13", "press I", "click 3 13", "press move");
        Assert.Equal(12, GameObject.FindGameObjectsWithTag("Pointer").Count(p => p.name == "MR"));
        // Clicking outside the twelve marked cells leaves the unit at (1, 6) with all 4 AP and
        // clears the markers.
        Type("click 13 11");
        Assert.Equal(4, Stats(1, 6).Current_AP);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Pointer"));

        // Half a second into the walk to (4, 5), the unit camera is at depth 0 and rides the unit
        // at (2, 6). Once the unit arrives, its AP is spent and the camera is back at depth -2.
        Type("click 3 13", "press move", "click 9 11", "wait 0.5");
        Camera unitCamera = GameObject.Find("UnitCamera").GetComponent<Camera>();
        Assert.Equal(0, unitCamera.depth);
        Assert.Same(UnitAt(2, 6).transform, unitCamera.transform.parent);
        Type("wait 2");
        Assert.Equal(0, Stats(4, 5).Current_AP);
        Assert.Equal(-2, unitCamera.depth);

        Type("click 9 11", "press move", "rclick");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Pointer"));
    }

    [Fact]
    public void AttackTradesDamageOnceATurnAndRemovesTheDead()
    {
        RedMarches("23 15", "click 25 15", "press I");
        Type("click 23 15", "press attack");
        GameObject[] pointers = GameObject.FindGameObjectsWithTag("Pointer");
        Assert.Equal("TA", pointers.Single(p => p.transform.position.x == 25).name);
        Assert.Equal(3, pointers.Count(p => p.name == "IR"));

        // One exchange takes the blue unit at (12, 7) to 26 HP and the attacker to 29; a second
        // attack in the same turn changes nothing.
        Assert.Contains("sound: R_I fire", Type("click 25 15"));
        Assert.Equal(26, Stats(12, 7).Current_HP);
        Assert.Equal(29, Stats(11, 7).Current_HP);
        GameObject attacker = UnitAt(11, 7);
        Vector3 cell = attacker.transform.position;
        // The attacker lunges toward x 25 and is back on its cell within half a second.
        Type("wait 0.04");
        Assert.True(attacker.transform.position.x > 23);
        Type("wait 0.5");
        Assert.Equal(cell, attacker.transform.position);

        Type("click 23 15", "press attack", "click 25 15");
        Assert.Equal(26, Stats(12, 7).Current_HP);

        // Two end turns bring red back; the next hit takes the blue unit from 26 to 12, and the
        // one after removes it.
        Type("press end", "press end", "click 23 15", "press attack", "click 25 15", "wait 0.5");
        Assert.Equal(12, Stats(12, 7).Current_HP);
        Type("press end", "press end", "click 23 15", "press attack", "click 25 15", "wait 0.5");
        Assert.Empty(Game.GetEnemy);
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Player"), u => u.name == "B_I");
        Assert.Equal(18, Stats(11, 7).Current_HP);
        Type("press end");
        Assert.Equal("资源面板(蓝):资金：2700人口：0/10回合数：7", TextOf("ResText"));
    }

    [Fact]
    public void EndTurnHandsOverWithIncomeAndRestoredAP()
    {
        Type("click 3 13", "press I", "click 3 13", "press move", "click 7 13", "wait 1");
        Assert.Equal(2, Stats(3, 6).Current_AP);
        Assert.Contains("sound: end turn", Type("press end"));
        Assert.Equal("资源面板(蓝):资金：100人口：0/10回合数：1", TextOf("ResText"));
        Type("press end");
        Assert.Equal("资源面板(红):资金：200人口：1/10回合数：2", TextOf("ResText"));
        Assert.Equal(4, Stats(3, 6).Current_AP);
    }

    [Fact]
    public void RedOnBluesBaseWinsWhenBluesTurnBegins()
    {
        RedMarches("25 15");
        Assert.False(Game.victoryPanel.activeSelf);
        // Victory is checked as blue's turn begins; the game then quits between 2.9 and 3.1 s
        // later.
        Type("press end");
        UnityEngine.UI.Text victory = Game.victoryPanel.GetComponentInChildren<UnityEngine.UI.Text>();
        Assert.Equal("红色玩家胜利！", victory.text);
        Assert.Equal(Color.red, victory.color);
        Assert.DoesNotContain("the game has quit", Type("wait 2.9"));
        Assert.Contains("the game has quit", Type("wait 0.2"));
    }

    [Fact]
    public void HoverDescribesTheGroundAndTheUnit()
    {
        Type("hover 3 13");
        // The label's X is the world z and its Y the world x, truncated, so hover 1.5 7.5 shows X
        // 7, Y 1.
        Assert.Equal("基地：生物移动消耗1AP、装甲移动消耗1AP、+30%防护\n坐标：X：13  Y：3", TextOf("MapText"));
        Type("hover 5 13");
        Assert.StartsWith("道路：", TextOf("MapText"));
        Type("hover 11 19");
        Assert.StartsWith("河流：", TextOf("MapText"));
        Type("hover 1.5 7.5");
        Assert.Equal("森林： 生物移动消耗3AP、装甲移动消耗5AP、+20%防护\n坐标：X：7  Y：1", TextOf("MapText"));
        // x -0.5 is off the ground slab, so the ray hits nothing and the text keeps the last cell.
        Type("hover -0.5 14");
        Assert.EndsWith("X：7  Y：1", TextOf("MapText"));

        Type("click 3 13", "press I", "click 3 13", "press move", "click 7 13", "wait 1", "hover 7 13");
        Assert.Equal("步兵(生物) HP:40/40 AP:2/4 对人:20 对甲:5 射程:1~1", TextOf("UnitText"));
    }

    [Fact]
    public void WheelZoomsWithinLimitsAndKeysPanTheRig()
    {
        Camera camera = Camera.main;
        Type("hover 13.5 13.5", "key W 10", "key D 20");
        // Ten W frames move the rig 2 along -x and twenty D frames move it 4 along +z: 0.2 a
        // frame, or 10 units a second.
        Assert.True(Vector3.Distance(new Vector3(18, 25, 18), camera.transform.parent.position) < 0.001f);
        Type("wait 0.25");
        // The mouse stays put, so the ground under it shifts by the same (-2, +4), from 13.5, 13.5
        // to 11.5, 17.5.
        Assert.EndsWith("坐标：X：17  Y：11", TextOf("MapText"));
        Assert.Contains("(1, 1) is off screen", Type("key S 50", "click 1 1"));

        Type("scroll -1");
        // Each notch out adds 2 to the field of view and 0.5 to the orthographic size, capped at
        // 102 and 20.5; notches in stop at 2 and 0.5.
        Assert.Equal((62f, 5.5f), (camera.fieldOfView, camera.orthographicSize));
        for (int i = 0; i < 40; i++) Type("scroll -1");
        Assert.Equal((102f, 20.5f), (camera.fieldOfView, camera.orthographicSize));
        for (int i = 0; i < 60; i++) Type("scroll 1");
        Assert.Equal((2f, 0.5f), (camera.fieldOfView, camera.orthographicSize));
    }

    [Fact]
    public void UnitsSpeakWhenTrainedAndWhenOrderedToMove()
    {
        Assert.Contains("sound: R_I opening", Type("click 3 13", "press I"));
        Assert.Matches("sound: R_I voice [123]", Type("click 3 13", "press move", "click 7 13"));
        // The first AudioSource, which Audio holds, is at half volume.
        Assert.Equal(0.5f, UnitAt(1, 6).GetComponent<AudioSource>().volume);
    }
}
