using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManage : MonoBehaviour
{
    /// <summary>
    /// Terrain grid from Map01; the first index is the x cell and the second the z cell, as
    /// setplayerbase, SearchWay and dmgExchange all read it.
    /// </summary>
    int[,] maps;
    /// <summary>
    /// Current input state read by Update: 0 idle, 1 unit chosen, 2 training table open, 3 picking
    /// a move target, 4 picking an attack target; it is -1 after stateChange gets any other value,
    /// and then Update runs no handler.
    /// </summary>
    int orderFlag;
    bool noOrder;
    bool onChoice;
    bool onTraining;
    bool onMove;
    bool onAttack;

    GameObject[] players;
    GameObject[] enemys;

    public GameObject go;
    /// <summary>
    /// Red side's units (whoseturn 1). Units of both sides carry the "Player" tag, so being in this
    /// list or in enemy is what tells the sides apart.
    /// </summary>
    List<GameObject> player;
    /// <summary>
    /// Red side's panel data as strings: [0] panel label, [1] funds, [2] population cap, [3] rounds
    /// played; numbers are parsed with int.Parse on each use and written back as strings.
    /// </summary>
    List<string> playerInfo;
    /// <summary>
    /// Blue side's units (whoseturn 2), counterpart of player.
    /// </summary>
    List<GameObject> enemy;
    List<string> enemyInfo;
    List<GameObject> team;
    int index;
    /// <summary>
    /// Unit chosen by the last click on a unit of the side to move; the range and order handlers
    /// read it, and it is cleared after each move or attack order or a cancel.
    /// </summary>
    GameObject activedPlayer;
    /// <summary>
    /// 1 while red moves, 2 while blue moves; it starts at 0, and the first endturn call turns it
    /// into 1.
    /// </summary>
    int whoseturn;
    /// <summary>
    /// Moving side's base cell as {z cell, x cell}, filled by setplayerbase; training places units
    /// here and the victory check looks here.
    /// </summary>
    int[] playerbaseloc;
    /// <summary>
    /// Cells from the last movement search, as {z, x, remaining AP, parent index}; removePointer
    /// empties this same list object.
    /// </summary>
    public List<int[]> pathsListG;
    public List<int[]> GetPathsListG { get => pathsListG; set => pathsListG = value; }
    public List<int[]> attackListG;
    public List<int[]> GetAttackListG { get => attackListG; set => attackListG = value; }
    GameObject attackTarget;
    GameObject attacker;
    /// <summary>
    /// 0 while play continues, 1 when red has won, 2 when blue has won; endturn rewrites it at the
    /// start of every turn.
    /// </summary>
    int victoryPoint;
    /// <summary>
    /// Found by name in Awake, which replaces any value set in the inspector; range markers are
    /// parented under it.
    /// </summary>
    public GameObject pointerCanvas;
    GameObject mainCam;
    /// <summary>
    /// Found by the "UnitCamera" tag; changeCam and camBack move it and change its depth.
    /// </summary>
    GameObject supCam;
    //UnitMesh
    public GameObject R_I;
    public GameObject R_MI;
    public GameObject R_P;
    public GameObject R_A;
    public GameObject R_LT;
    public GameObject R_MT;
    public GameObject R_HT;
    public GameObject R_R;
    public GameObject B_I;
    public GameObject B_MI;
    public GameObject B_P;
    public GameObject B_A;
    public GameObject B_LT;
    public GameObject B_MT;
    public GameObject B_HT;
    public GameObject B_R;

    public GameObject MR;
    public GameObject TA;
    public GameObject IR;

    /// <summary>
    /// Seconds since the last handled click; a held button is acted on only after more than 0.2 s,
    /// so holding the mouse doesn't fire on every frame.
    /// </summary>
    float timeHit;
    public GameObject trainingTable;
    /// <summary>
    /// Order panel; it is hidden by endturn, by every training method and by the range methods.
    /// </summary>
    public GameObject orderTable;
    public GameObject ResText;
    Text resText;
    public GameObject victoryPanel;

    /** get set **/
    public List<GameObject> GetPlayer { get => player; set => player = value; }
    public List<GameObject> GetEnemy { get => enemy; set => enemy = value; }
    public List<GameObject> GetTeam { get => team; set => team = value; }
    public int Getindex { get => index; set => index = value; }
    public GameObject GetAttackTarget { get => attackTarget; set => attackTarget = value; }
    public GameObject GetAttacker { get => attacker; set => attacker = value; }
    /// <summary>
    /// Builds empty lists, sets state 0 and finds the cameras before any Start runs; ResText is
    /// expected to carry a Text component, since drawResPanel writes through resText.
    /// </summary>
    void Awake()
    {
        maps = Map01.map01;
        pointerCanvas = GameObject.Find("PointerCanvas");
        player = new List<GameObject>();
        playerInfo = new List<string>();
        enemy = new List<GameObject>();
        enemyInfo = new List<string>();
        pathsListG = new List<int[]>();
        attackListG = new List<int[]>();
        // team is the same list object as player, so adding to or removing from player shows
        // through GetTeam.
        team = player;
        index = 0;
        victoryPoint = 0;
        stateChange(0);
        timeHit = 0;
        GetAttackTarget = null;
        GetAttacker = null;
        resText = ResText.GetComponent<Text>();
        mainCam = GameObject.FindGameObjectWithTag("MainCamera");
        supCam = GameObject.FindGameObjectWithTag("UnitCamera");
    }
    /// <summary>
    /// Rebuilds both info lists with funds 0, population cap 10 and round 0, then calls endturn
    /// once, which starts red's first turn and pays its first income.
    /// </summary>
    void Start()
    {
        playerInfo = new List<string>();
        playerInfo.Add("资源面板:");//0
        playerInfo.Add("0");//1
        playerInfo.Add("10");//2
        playerInfo.Add("0");//3
        enemyInfo = new List<string>();
        enemyInfo.Add("资源面板:");//0
        enemyInfo.Add("0");//1
        enemyInfo.Add("10");//2
        enemyInfo.Add("0");//3

        endturn();
    }

    // Update is called once per frame
    void Update()
    {
        // Once endturn sets a nonzero victoryPoint, the panel names the winner and
        // Application.Quit is scheduled through Invoke 3 seconds later; the input handler below
        // still runs on the same frame.
        if (victoryPoint!=0)
        {
            victoryPanel.SetActive(true);
            if (victoryPoint==1)
            {
                Text vict = victoryPanel.GetComponentInChildren<Text>();
                vict.text = "红色玩家胜利！";
                vict.color = Color.red;
            }
            else
            {
                Text vict = victoryPanel.GetComponentInChildren<Text>();
                vict.text = "蓝色玩家胜利！";
                vict.color = Color.blue;
            }
            Invoke("EndGame", 3.0f);
        }
        switch (orderFlag)
        {
            case 0:
                whenNoOrder();
                break;
            case 1:
                whenOnChoice();
                break;
            case 2:
                whenOnTraining();
                break;
            case 3:
                whenOnMove();
                break;
            case 4:
                whenOnAttack();
                break;
        }
    }
    /// <summary>
    /// Clears every state flag, then sets the one that matches state and copies state into
    /// orderFlag; a value outside 0 to 4 leaves orderFlag at -1.
    /// </summary>
    void stateChange(int state)
    {
        orderFlag = -1;
        noOrder = false;
        onChoice = false;
        onTraining = false;
        onMove = false;
        onAttack = false;
        switch (state)
        {
            case 0:
                noOrder = true;
                orderFlag = state;
                break;
            case 1:
                onChoice = true;
                orderFlag = state;
                break;
            case 2:
                onTraining = true;
                orderFlag = state;
                break;
            case 3:
                onMove = true;
                orderFlag = state;
                break;
            case 4:
                onAttack = true;
                orderFlag = state;
                break;
        }
    }
    /// <summary>
    /// Idle handler. A debounced left click is raycast into the scene: a terrain hit on the moving
    /// side's base cell opens the training table and enters state 2, any other terrain hit hides
    /// that table, and a hit on a unit found in the moving side's list selects it, opens the order
    /// table and enters state 1. Only the moving side's list is searched, so clicks on the other
    /// side's units do nothing.
    /// </summary>
    void whenNoOrder()
    {
        timeHit += Time.deltaTime;
        if (Input.GetMouseButton(0) && timeHit > 0.2f)
        {
            timeHit = 0;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.collider.gameObject.tag == "Terrain")
                {
                    // Cell x is compared against playerbaseloc[1] and cell z against [0]. Example:
                    // hit at x 7.4, z 3.9 gives cells 3 and 1, which matches a base stored as {1,
                    // 3}.
                    if ((int)hit.point.x / 2 == playerbaseloc[1] && (int)hit.point.z / 2 == playerbaseloc[0])
                    {
                        trainingTable.SetActive(true);
                        stateChange(2);

                    }
                    else
                    {
                        trainingTable.SetActive(false);
                    }
                }
                // Tested apart from the terrain branch above; a hit object carries one tag, so at
                // most one branch acts on it.
                if (hit.collider.gameObject.tag == "Player")
                {
                    if (whoseturn==1)
                    {
                        for (int i = 0; i < player.Count; i++)
                        {
                            if (hit.collider.gameObject == player[i])
                            {
                                if (hit.collider.gameObject != activedPlayer)
                                {
                                    activedPlayer = hit.collider.gameObject;
                                }
                                orderTable.SetActive(true);
                                stateChange(1);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < enemy.Count; i++)
                        {
                            if (hit.collider.gameObject == enemy[i])
                            {
                                if (hit.collider.gameObject != activedPlayer)
                                {
                                    activedPlayer = hit.collider.gameObject;
                                }
                                orderTable.SetActive(true);
                                stateChange(1);
                            }
                        }
                    }
                       
                }
            }

        }
    }
    /// <summary>
    /// While a unit is chosen, a click on terrain closes both tables and returns to idle, and a
    /// click on another unit of the moving side switches the selection without leaving state 1. The
    /// move and attack orders start from showMovingRange and showAttackingRange, which enter states
    /// 3 and 4.
    /// </summary>
    void whenOnChoice()
    {
        timeHit += Time.deltaTime;
        if (Input.GetMouseButton(0) && timeHit > 0.2f)
        {
            timeHit = 0;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.collider.gameObject.tag == "Terrain")
                {
                    orderTable.SetActive(false);
                    trainingTable.SetActive(false);
                    stateChange(0);
                }
                if (hit.collider.gameObject.tag == "Player")
                {
                    if (whoseturn == 1)
                    {
                        for (int i = 0; i < player.Count; i++)
                        {
                            if (hit.collider.gameObject == player[i])
                            {
                                if (hit.collider.gameObject != activedPlayer)
                                {
                                    activedPlayer = hit.collider.gameObject;
                                }
                                orderTable.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < enemy.Count; i++)
                        {
                            if (hit.collider.gameObject == enemy[i])
                            {
                                if (hit.collider.gameObject != activedPlayer)
                                {
                                    activedPlayer = hit.collider.gameObject;
                                }
                                orderTable.SetActive(true);
                            }
                        }
                    }
                   
                }
            }

        }
    }
    /// <summary>
    /// Waits for a destination. A left click snaps a terrain hit to its cell centre and passes it
    /// to UnitControl.preMove; whatever the click hit, the markers are removed, the selection is
    /// cleared and state 0 is restored, so a single click ends the order. A right click cancels in
    /// the same way without a move.
    /// </summary>
    void whenOnMove()
    {
        timeHit += Time.deltaTime;
        if (Input.GetMouseButton(0) && timeHit > 0.2f)
        {
            // Read before the raycast, so activedPlayer must still be set even when the click
            // misses everything.
            UnitControl thisControl = activedPlayer.GetComponent<UnitControl>();
            timeHit = 0;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {

                if (hit.collider.gameObject.tag == "Terrain")
                {
                    // Snaps to the cell centre: x 6.8 truncates to 6, divides to cell 3, and maps
                    // back to 3*2+1 = 7.
                    Vector3 tgtLoc = new Vector3((((int)hit.point.x / 2) * 2 + 1), 0, ((int)hit.point.z / 2) * 2 + 1);
                    // preMove runs before removePointer, so GetPathsListG still holds the
                    // reachable cells during this call.
                    thisControl.preMove(tgtLoc);
                }
            }
            removePointer();
            activedPlayer = null;
            stateChange(0);
        }
        // Checked after the left-click branch; if both buttons are down, that branch has already
        // reset timeHit to 0, so this test fails on that frame.
        if (Input.GetMouseButton(1) && timeHit > 0.2f)
        {
            removePointer();
            activedPlayer = null;
            stateChange(0);
        }
    }
    /// <summary>
    /// Only watches for a right click to close the training table; the training* methods handle the
    /// actual choice and return to state 0 on their own.
    /// </summary>
    void whenOnTraining()
    {
        timeHit += Time.deltaTime;
        if (Input.GetMouseButton(1) && timeHit > 0.2f)
        {
            trainingTable.SetActive(false);
            stateChange(0);
        }
    }
    /// <summary>
    /// Same shape as whenOnMove for targets: a left click on a "Player"-tagged object other than
    /// this manager's own object passes the snapped centre of the hit point's cell to
    /// UnitControl.tryAttack, then markers, selection and state are reset whatever the outcome. The
    /// target cell comes from the hit point, not from the hit object's position.
    /// </summary>
    void whenOnAttack()
    {
        timeHit += Time.deltaTime;
        if (Input.GetMouseButton(0) && timeHit > 0.2f)
        {
            UnitControl thisControl = activedPlayer.GetComponent<UnitControl>();
            timeHit = 0;
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {

                if (hit.collider.gameObject.tag == "Player" && hit.collider.gameObject != this.gameObject)
                {
                    Vector3 tgtLoc = new Vector3((((int)hit.point.x / 2) * 2 + 1), 0, ((int)hit.point.z / 2) * 2 + 1);
                    thisControl.tryAttack(tgtLoc);
                }
            }
            removePointer();
            activedPlayer = null;
            stateChange(0);
        }
        if (Input.GetMouseButton(1) && timeHit > 0.2f)
        {
            removePointer();
            activedPlayer = null;
            stateChange(0);
        }
    }
    /// <summary>
    /// Scans the whole map for cells whose value equals whoseturn and keeps the last one found; if
    /// no cell matches, playerbaseloc keeps its previous value, which is null before the first
    /// match.
    /// </summary>
    public void setplayerbase()
    {
        for (int i = 0; i < maps.GetLength(0); i++)
        {
            for (int j = 0; j < maps.GetLength(1); j++)
            {
                if (maps[i, j] == whoseturn)
                {
                    // j is the map's second index (z) and i the first (x), so the pair is stored
                    // as {z, x} like the range lists.
                    int[] curloc = new int[2] { j, i };
                    playerbaseloc = curloc;
                }
            }
        }
    }
    /// <summary>
    /// True when the moving side has fewer units than its population cap and at least cost in
    /// funds. Example: 10 units with a cap of 10 gives false whatever the funds; 3 units, 250 funds
    /// and cost 300 also gives false.
    /// </summary>
    public bool isReadytoTrainUnit(int cost)
    {
        if (whoseturn == 1)
        {
            if (player.Count < int.Parse(playerInfo[2]) && int.Parse(playerInfo[1]) >= cost)
            {
                return true;
            }
            return false;
        }
        if (enemy.Count < int.Parse(enemyInfo[2]) && int.Parse(enemyInfo[1]) >= cost)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Hides both tables and all markers, plays the second AudioSource on this object, so at least
    /// two must be attached, and hands the turn over. A whoseturn of 0 is first promoted to 2, so
    /// the first call falls into the branch that starts red's turn; after that each call toggles
    /// between 1 and 2. The side now moving gets AP restored, its base located, its round advanced,
    /// its income paid and its panel drawn, and victoryPoint is set from primaryMission.
    /// </summary>
    public void endturn()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);
        removePointer();
        this.gameObject.GetComponents<AudioSource>()[1].Play();
        if (whoseturn == 0)
        {
            whoseturn = 2;
        }
        if (whoseturn == 2)
        {
            // recovery restores the units of both sides, not only those of the side starting its
            // turn.
            recovery();
            whoseturn = 1;
            setplayerbase();

            List<string> list = playerInfo;
            list[0] = "资源面板(红):";
            int round = int.Parse(list[3]);
            int resource = int.Parse(list[1]);
            // Income: if the round before the increment is below 10, the side earns 100 times the
            // new round number; otherwise it earns a flat 1000. Example: round 0 to 1 pays 100,
            // round 9 to 10 pays 1000, and round 10 to 11 also pays 1000.
            if (round < 10)
            {
                round++;
                list[3] = "" + round;
                resource += round * 100;
                list[1] = "" + resource;
            }
            else
            {
                round++;
                list[3] = "" + round;
                resource += 1000;
                list[1] = "" + resource;
            }
            drawResPanel();

            int vp = 0;
            // Checks red's own base as red's turn starts: a blue unit on it means blue wins,
            // recorded as 2; otherwise 0 is stored.
            if (primaryMission())
            {
                vp = 2;
            }
            victoryPoint = vp;
        }
        else
        {
            recovery();
            whoseturn = 2;
            setplayerbase();

            List<string> list = enemyInfo;
            list[0] = "资源面板(蓝):";
            int round = int.Parse(list[3]);
            int resource = int.Parse(list[1]);
            if (round < 10)
            {
                round++;
                list[3] = "" + round;
                resource += round * 100;
                list[1] = "" + resource;
            }
            else
            {
                round++;
                list[3] = "" + round;
                resource += 1000;
                list[1] = "" + resource;
            }
            drawResPanel();

            int vp = 0;
            // Mirror of red's check: a red unit on blue's base means red wins, recorded as 1.
            if (primaryMission())
            {
                vp = 1;
            }
            victoryPoint = vp;
        }
    }
    /// <summary>
    /// Drops a defeated unit from whichever side's list holds it and redraws the panel so the
    /// population count falls; the GameObject itself is not destroyed here.
    /// </summary>
    public void callRedraw(GameObject dead)
    {
        for (int i = 0; i < player.Count; i++)
        {
            if (player[i] == dead)
            {
                player.Remove(dead);
            }
        }
        for (int i = 0; i < enemy.Count; i++)
        {
            if (enemy[i] == dead)
            {
                enemy.Remove(dead);
            }
        }
        drawResPanel();
    }
    /// <summary>
    /// Writes the moving side's label, funds, current unit count over cap, and round into the UI
    /// text; with whoseturn 0 it writes nothing.
    /// </summary>
    void drawResPanel()
    {
        if (whoseturn == 1)
        {
            resText.text = playerInfo[0] + "资金：" + playerInfo[1] + "人口：" + player.Count + "/" + playerInfo[2] + "回合数：" + playerInfo[3];
        }
        else if (whoseturn == 2)
        {
            resText.text = enemyInfo[0] + "资金：" + enemyInfo[1] + "人口：" + enemy.Count + "/" + enemyInfo[2] + "回合数：" + enemyInfo[3];
        }
    }
    /// <summary>
    /// Runs movepre, stores the result in pathsListG and returns that same list object, so a later
    /// removePointer also empties the list the caller holds.
    /// </summary>
    public List<int[]> showMovePointermap(int[,] maps, GameObject selected)
    {
        List<int[]> pos = movepre(selected, maps);
        GetPathsListG = pos;
        return GetPathsListG;
    }
    /// <summary>
    /// Same pattern for attack ranges, through attackpre and attackListG.
    /// </summary>
    public List<int[]> showAttackPointermap(int[,] maps, GameObject selected)
    {
        List<int[]> pos = attackpre(selected, maps);
        GetAttackListG = pos;
        return pos;
    }
    /// <summary>
    /// Lists every in-bounds cell whose Manhattan distance from the unit's cell lies between
    /// Un.Basic_Range[0] and [1] inclusive, as {z, x}. Example: min 1 and max 2 give 4 cells at
    /// distance 1 and 8 at distance 2, 12 in all away from map edges; a min of 0 would add the
    /// unit's own cell.
    /// </summary>
    public List<int[]> attackpre(GameObject selectedUnit, int[,] maps)
    {
        int min = selectedUnit.GetComponent<UnitControl>().Un.Basic_Range[0];
        int max = selectedUnit.GetComponent<UnitControl>().Un.Basic_Range[1];
        List<int[]> range = new List<int[]>();
        for (int i = max; i >= -max; i--)
        {
            for (int j = max; j >= -max; j--)
            {
                int distancex = Mathf.Abs(i);
                int distancez = Mathf.Abs(j);
                if ((distancex + distancez) <= max && (distancex + distancez) >= min)
                {
                    int posz = ((int)selectedUnit.transform.position.z / 2) + j;
                    int posx = ((int)selectedUnit.transform.position.x / 2) + i;
                    // z is bounded by the map's second dimension and x by the first, matching the
                    // [x, z] indexing of maps.
                    if (posz >= 0 && posx >= 0 && posz < maps.GetLength(1) && posx < maps.GetLength(0))
                    {
                        range.Add(new int[2] { posz, posx });
                    }
                }
            }
        }
        return range;
    }
    /// <summary>
    /// True only when the cell holds a unit of the side not moving; the moving side's own units and
    /// empty cells both give false.
    /// </summary>
    public bool judgeCamp(Vector3 loc)
    {
        int i = findCampByLoc(loc);
        if (i != 0)
        {
            if (whoseturn == i)
            {
                return false;
            }//camp
            else
            {
                return true;
            }//enemy
        }
        else
        {
            return false;
        }//no obj
    }
    /// <summary>
    /// Returns the first unit whose cell matches loc's cell, searching red before blue, or null for
    /// an empty cell; any point inside a 2 by 2 cell matches.
    /// </summary>
    public GameObject findUnitByLoc(Vector3 loc)
    {
        for (int i = 0; i < player.Count; i++)
        {
            if (((int)player[i].transform.position.x / 2 == (int)loc.x / 2) 
                && ((int)player[i].transform.position.z) / 2 == (int)loc.z / 2)
            {
                return player[i];
            }
        }
        for (int i = 0; i < enemy.Count; i++)
        {
            if (((int)enemy[i].transform.position.x / 2 == (int)loc.x / 2)
                && ((int)enemy[i].transform.position.z) / 2 == (int)loc.z / 2)
            {
                return enemy[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Returns 1 for a red unit on loc's cell and 2 for a blue one, checking red first, and 0 for
    /// an empty cell; these values line up with whoseturn, which is what judgeCamp compares them
    /// against.
    /// </summary>
    public int findCampByLoc(Vector3 loc)
    {
        for (int i = 0; i < player.Count; i++)
        {
            if (((int)player[i].transform.position.x / 2 == (int)loc.x / 2)
                && ((int)player[i].transform.position.z / 2 == (int)loc.z / 2))
            {
                return 1;
            }
        }
        for (int i = 0; i < enemy.Count; i++)
        {
            if (((int)enemy[i].transform.position.x / 2 == (int)loc.x / 2)
                && ((int)enemy[i].transform.position.z / 2 == (int)loc.z / 2))
            {
                return 2;
            }
        }
        return 0;
    }
    /// <summary>
    /// Sets Current_AP back to Basic_AP and clears Fired for every unit of both sides.
    /// </summary>
    public void recovery()
    {
        for (int i = 0; i < player.Count; i++)
        {
            player[i].GetComponent<UnitControl>().Un.Current_AP = player[i].GetComponent<UnitControl>().Un.Basic_AP;
            player[i].GetComponent<UnitControl>().Un.Fired = false;
        }
        for (int i = 0; i < enemy.Count; i++)
        {
            enemy[i].GetComponent<UnitControl>().Un.Current_AP = enemy[i].GetComponent<UnitControl>().Un.Basic_AP;
            enemy[i].GetComponent<UnitControl>().Un.Fired = false;
        }
    }
    /// <summary>
    /// True if any unit of either side stands on loc's cell; unlike findUnitByLoc it always scans
    /// both lists to the end.
    /// </summary>
    public bool isUnitBlocked(Vector3 loc)
    {
        bool flag = false;
        for (int i = 0; i < player.Count; i++)
        {
            if (((int)player[i].transform.position.x / 2 == (int)loc.x / 2)
                && ((int)player[i].transform.position.z) / 2 == (int)loc.z / 2)
            {
                flag = true;
            }
        }
        for (int i = 0; i < enemy.Count; i++)
        {
            if (((int)enemy[i].transform.position.x / 2 == (int)loc.x / 2)
                && ((int)enemy[i].transform.position.z) / 2 == (int)loc.z / 2)
            {
                flag = true;
            }
        }
        return flag;

    }
    /// <summary>
    /// Seeds the search with the unit's own cell, its current AP and parent index 0, so the result
    /// always holds the starting cell as entry 0.
    /// </summary>
    public List<int[]> movepre(GameObject selectedUnit, int[,] maps)
    {
        int[] searchs = new int[4] { (int)selectedUnit.transform.position.z / 2, (int)selectedUnit.transform.position.x / 2, selectedUnit.GetComponent<UnitControl>().Un.Current_AP, 0 };
        List<int[]> locInfo = new List<int[]>();
        locInfo.Add(searchs);
        locInfo = SearchWay(selectedUnit, locInfo, maps, 0);
        return locInfo;
    }
    /// <summary>
    /// Flood fill over locInfo, whose entries are {z, x, remaining AP, index of the entry it was
    /// reached from}. The entry at startpoint, if it has AP left, is expanded to its four
    /// neighbours (z+1, x+1, z-1, x-1); each in-bounds neighbour is charged through
    /// CalculateAPCost, and a result below 0 makes it unreachable. New cells are appended, while a
    /// known cell is overwritten only when it is reached with more AP, and the search then resumes
    /// from that cell's index so its neighbours are expanded again with the better value. The
    /// method recurses on the next index and stops once that index passes the end of the list.
    /// </summary>
    public List<int[]> SearchWay(GameObject type, List<int[]> locInfo, int[,] map, int startpoint)
    {
        if (startpoint < locInfo.Count)
        {
            int z = locInfo[startpoint][0];
            int x = locInfo[startpoint][1];
            int remainAP = locInfo[startpoint][2];
            // The expanded entry's index becomes the parent of every neighbour found from it.
            int previous = startpoint;
            int next = startpoint + 1;
            int[] nextsearch = new int[4] { z, x, remainAP, previous };
            // Cells reached with exactly 0 AP stay in the list but are not expanded.
            if (nextsearch[2] > 0)
            {
                //upsearch
                nextsearch[0] = nextsearch[0] + 1;
                if (nextsearch[0] < map.GetLength(1))
                {
                    if (inTheList(locInfo, nextsearch))
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            // replaceTheList returns list.Count when nothing improves, which is
                            // never below next, so next only moves back when an earlier entry was
                            // upgraded. Example: next is 6 and the cell at index 2 rises from 1 to
                            // 3 AP, so next becomes 2.
                            next = Mathf.Min(next, replaceTheList(locInfo, nextsearch));
                        }
                    }
                    else
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            locInfo.Add(new int[4] { nextsearch[0], nextsearch[1], nextsearch[2], nextsearch[3] });
                        }
                    }
                }
                //reset
                nextsearch[0] = z;
                nextsearch[1] = x;
                nextsearch[2] = remainAP;
                nextsearch[3] = previous;

                // Second neighbour: x + 1, bounded by the map's first dimension.
                nextsearch[1] = nextsearch[1] + 1;
                if (nextsearch[1] < map.GetLength(0))
                {
                    if (inTheList(locInfo, nextsearch))
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            next = Mathf.Min(next, replaceTheList(locInfo, nextsearch));
                        }
                    }
                    else
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            locInfo.Add(new int[4] { nextsearch[0], nextsearch[1], nextsearch[2], nextsearch[3] });
                        }
                    }
                }
                //reset
                nextsearch[0] = z;
                nextsearch[1] = x;
                nextsearch[2] = remainAP;
                nextsearch[3] = previous;
                //downsearch
                nextsearch[0] = nextsearch[0] - 1;
                if (nextsearch[0] >= 0)
                {
                    if (inTheList(locInfo, nextsearch))
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            next = Mathf.Min(next, replaceTheList(locInfo, nextsearch));
                        }
                    }
                    else
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            locInfo.Add(new int[4] { nextsearch[0], nextsearch[1], nextsearch[2], nextsearch[3] });
                        }
                    }
                }
                //reset
                nextsearch[0] = z;
                nextsearch[1] = x;
                nextsearch[2] = remainAP;
                nextsearch[3] = previous;

                // Fourth neighbour: x - 1, bounded below by 0.
                nextsearch[1] = nextsearch[1] - 1;
                if (nextsearch[1] >= 0)
                {
                    if (inTheList(locInfo, nextsearch))
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            next = Mathf.Min(next, replaceTheList(locInfo, nextsearch));
                        }
                    }
                    else
                    {
                        nextsearch[2] = CalculateAPCost(map[nextsearch[1], nextsearch[0]], nextsearch[2], type);
                        if (nextsearch[2] >= 0)
                        {
                            locInfo.Add(new int[4] { nextsearch[0], nextsearch[1], nextsearch[2], nextsearch[3] });
                        }
                    }
                }

            }
            // The recursive call's return value is not needed, because locInfo is changed in place
            // and returned below.
            SearchWay(type, locInfo, map, next);
        }
        return locInfo;
    }
    /// <summary>
    /// Matches on z and x only, ignoring AP and parent, so any entry for the same cell counts.
    /// </summary>
    public bool inTheList(List<int[]> list, int[] searchloc)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (searchloc[0] == list[i][0] && searchloc[1] == list[i][1])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Upgrades the first entry for the same cell when searchloc carries strictly more AP, copying
    /// its AP and parent, and returns that entry's index; it returns list.Count when the cell is
    /// absent or not improved, which SearchWay treats as no change.
    /// </summary>
    public static int replaceTheList(List<int[]> list, int[] searchloc)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (searchloc[0] == list[i][0] && searchloc[1] == list[i][1] && searchloc[2] > list[i][2])
            {
                list[i][2] = searchloc[2];
                list[i][3] = searchloc[3];
                return i;
            }
        }
        return list.Count;
    }
    /// <summary>
    /// Returns RemainAP minus the cost of entering Terrain, using the _B_ cost constants for
    /// Un.Armor "生物" (biological) and the _A_ constants for "装甲" (armored). Unlisted terrain or any
    /// other armor string gives -1, which SearchWay treats as impassable. Example: 3 AP into a cell
    /// costing 2 leaves 1, so the cell is kept; a cell costing 4 gives -1 and is dropped.
    /// </summary>
    public int CalculateAPCost(int Terrain, int RemainAP, GameObject movingUnit)
    {
        if (movingUnit.GetComponent<UnitControl>().Un.Armor.Equals("生物"))
        {
            switch (Terrain)
            {
                case TheMapTerrainInfo.RedHQ:
                    return RemainAP - TheMapTerrainInfo.HQ_B_AP_Cost;
                case TheMapTerrainInfo.BlueHQ:
                    return RemainAP - TheMapTerrainInfo.HQ_B_AP_Cost;
                case TheMapTerrainInfo.plain:
                    return RemainAP - TheMapTerrainInfo.plain_B_AP_Cost;
                case TheMapTerrainInfo.grass:
                    return RemainAP - TheMapTerrainInfo.grass_B_AP_Cost;
                case TheMapTerrainInfo.forest:
                    return RemainAP - TheMapTerrainInfo.forest_B_AP_Cost;
                case TheMapTerrainInfo.hill:
                    return RemainAP - TheMapTerrainInfo.hill_B_AP_Cost;
                case TheMapTerrainInfo.mountain:
                    return RemainAP - TheMapTerrainInfo.mountain_B_AP_Cost;
                case TheMapTerrainInfo.valleybroadwise:
                    return RemainAP - TheMapTerrainInfo.valleybroadwise_B_AP_Cost;
                case TheMapTerrainInfo.valleyendwise:
                    return RemainAP - TheMapTerrainInfo.valleyendwise_B_AP_Cost;
                case TheMapTerrainInfo.river:
                    return RemainAP - TheMapTerrainInfo.river_B_AP_Cost;
                case TheMapTerrainInfo.road:
                    return RemainAP - TheMapTerrainInfo.road_B_AP_Cost;
                case TheMapTerrainInfo.village:
                    return RemainAP - TheMapTerrainInfo.village_B_AP_Cost;
            }
            return -1;
        }
        else if (movingUnit.GetComponent<UnitControl>().Un.Armor.Equals("装甲"))
        {
            switch (Terrain)
            {
                case TheMapTerrainInfo.RedHQ:
                    return RemainAP - TheMapTerrainInfo.HQ_A_AP_Cost;
                case TheMapTerrainInfo.BlueHQ:
                    return RemainAP - TheMapTerrainInfo.HQ_A_AP_Cost;
                case TheMapTerrainInfo.plain:
                    return RemainAP - TheMapTerrainInfo.plain_A_AP_Cost;
                case TheMapTerrainInfo.grass:
                    return RemainAP - TheMapTerrainInfo.grass_A_AP_Cost;
                case TheMapTerrainInfo.forest:
                    return RemainAP - TheMapTerrainInfo.forest_A_AP_Cost;
                case TheMapTerrainInfo.hill:
                    return RemainAP - TheMapTerrainInfo.hill_A_AP_Cost;
                case TheMapTerrainInfo.mountain:
                    return RemainAP - TheMapTerrainInfo.mountain_A_AP_Cost;
                case TheMapTerrainInfo.valleybroadwise:
                    return RemainAP - TheMapTerrainInfo.valleybroadwise_A_AP_Cost;
                case TheMapTerrainInfo.valleyendwise:
                    return RemainAP - TheMapTerrainInfo.valleyendwise_A_AP_Cost;
                case TheMapTerrainInfo.river:
                    return RemainAP - TheMapTerrainInfo.river_A_AP_Cost;
                case TheMapTerrainInfo.road:
                    return RemainAP - TheMapTerrainInfo.road_A_AP_Cost;
                case TheMapTerrainInfo.village:
                    return RemainAP - TheMapTerrainInfo.village_A_AP_Cost;
            }
            return -1;
        }
        return -1;
    }
    /// <summary>
    /// True if any unit of either side stands on the moving side's base cell, which blocks training
    /// there.
    /// </summary>
    public bool isOccupied()
    {
        bool flag = false;
        if (isUnitBlocked(new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1)))
        {
            flag = true;
        }
        return flag;
    }
    /// <summary>
    /// Pattern shared by every training* method: hide both tables, and if the base is free and
    /// isReadytoTrainUnit accepts the cost, instantiate the moving side's prefab, assign a new unit
    /// object to its UnitControl.Un, tag it "Player", place it at the base cell centre, deduct the
    /// cost from funds and add it to that side's list. Whether or not a unit was made, the state
    /// returns to idle.
    /// </summary>
    public void trainingI()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);
        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.I_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject I = Instantiate(R_I);
                I.GetComponent<UnitControl>().Un = new Infantry();
                I.name = "R_I";
                I.tag = "Player";
                // Base cell to world centre: a base stored as {z 4, x 2} gives position x 5, z 9.
                I.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.I_Cost);
                player.Add(I);
            }
            else
            {
                GameObject I = Instantiate(B_I);
                I.GetComponent<UnitControl>().Un = new Infantry();
                I.name = "B_I";
                I.tag = "Player";
                I.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.I_Cost);
                enemy.Add(I);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingMI()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.MI_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject MI = Instantiate(R_MI);
                MI.GetComponent<UnitControl>().Un = new MechanizedInfantry();
                MI.name = "R_MI";
                MI.tag = "Player";
                MI.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.MI_Cost);
                player.Add(MI);
            }
            else
            {
                GameObject MI = Instantiate(B_MI);
                MI.GetComponent<UnitControl>().Un = new MechanizedInfantry();
                MI.name = "B_MI";
                MI.tag = "Player";
                MI.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.MI_Cost);
                enemy.Add(MI);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingP()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.P_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject P = Instantiate(R_P);
                P.GetComponent<UnitControl>().Un = new ArmoredCar();
                P.name = "R_P";
                P.tag = "Player";
                P.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.P_Cost);
                player.Add(P);
            }
            else
            {
                GameObject P = Instantiate(B_P);
                P.GetComponent<UnitControl>().Un = new ArmoredCar();
                P.name = "B_P";
                P.tag = "Player";
                P.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.P_Cost);
                enemy.Add(P);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingA()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.A_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject A = Instantiate(R_A);
                A.GetComponent<UnitControl>().Un = new Artillery();
                A.name = "R_A";
                A.tag = "Player";
                A.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.A_Cost);
                player.Add(A);
            }
            else
            {
                GameObject A = Instantiate(B_A);
                A.GetComponent<UnitControl>().Un = new Artillery();
                A.name = "B_A";
                A.tag = "Player";
                A.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.A_Cost);
                enemy.Add(A);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingLT()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.LT_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject LT = Instantiate(R_LT);
                LT.GetComponent<UnitControl>().Un = new LightTank();
                LT.name = "R_LT";
                LT.tag = "Player";
                LT.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.LT_Cost);
                player.Add(LT);
            }
            else
            {
                GameObject LT = Instantiate(B_LT);
                LT.GetComponent<UnitControl>().Un = new LightTank();
                LT.name = "B_LT";
                LT.tag = "Player";
                LT.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.LT_Cost);
                enemy.Add(LT);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingMT()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.MT_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject MT = Instantiate(R_MT);
                MT.GetComponent<UnitControl>().Un = new MediumTank();
                MT.name = "R_MT";
                MT.tag = "Player";
                MT.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.MT_Cost);
                player.Add(MT);
            }
            else
            {
                GameObject MT = Instantiate(B_MT);
                MT.GetComponent<UnitControl>().Un = new MediumTank();
                MT.name = "B_MT";
                MT.tag = "Player";
                MT.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.MT_Cost);
                enemy.Add(MT);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingHT()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.HT_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject HT = Instantiate(R_HT);
                HT.GetComponent<UnitControl>().Un = new HeavyTank();
                HT.name = "R_HT";
                HT.tag = "Player";
                HT.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.HT_Cost);
                player.Add(HT);
            }
            else
            {
                GameObject HT = Instantiate(B_HT);
                HT.GetComponent<UnitControl>().Un = new HeavyTank();
                HT.name = "B_HT";
                HT.tag = "Player";
                HT.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.HT_Cost);
                enemy.Add(HT);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    public void trainingR()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);

        if (!isOccupied() && isReadytoTrainUnit(TheUnitInfo.R_Cost))
        {
            if (whoseturn == 1)
            {
                GameObject R = Instantiate(R_R);
                R.GetComponent<UnitControl>().Un = new RocketCar();
                R.name = "R_R";
                R.tag = "Player";
                R.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                playerInfo[1] = "" + (int.Parse(playerInfo[1]) - TheUnitInfo.R_Cost);
                player.Add(R);
            }
            else
            {
                GameObject R = Instantiate(B_R);
                R.GetComponent<UnitControl>().Un = new RocketCar();
                R.name = "B_R";
                R.tag = "Player";
                R.transform.position = new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1);
                enemyInfo[1] = "" + (int.Parse(enemyInfo[1]) - TheUnitInfo.R_Cost);
                enemy.Add(R);
            }
            drawResPanel();
        }
        stateChange(0);
    }
    /// <summary>
    /// Hides the tables, computes reachable cells for activedPlayer and places an MR marker on
    /// each, under pointerCanvas and 0.1 above the ground, then enters state 3. The starting cell
    /// is part of the result, so a marker also appears under the unit.
    /// </summary>
    public void showMovingRange()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);
        List<int[]> list = showMovePointermap(maps, activedPlayer);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject pointer = Instantiate(MR);
            pointer.name = "MR";
            pointer.tag = "Pointer";
            // With worldPositionStays false the prefab's local rotation and scale are kept
            // relative to the canvas; the world position is then set explicitly on the next line.
            pointer.transform.SetParent(pointerCanvas.transform, false);
            pointer.transform.position = new Vector3(list[i][1] * 2 + 1, 0.1f, list[i][0] * 2 + 1);
        }
        stateChange(3);
    }
    /// <summary>
    /// Places a TA marker on cells in range that hold a unit of the side not moving and an IR
    /// marker on every other cell in range, then enters state 4.
    /// </summary>
    public void showAttackingRange()
    {
        orderTable.SetActive(false);
        trainingTable.SetActive(false);
        List<int[]> list = showAttackPointermap(maps, activedPlayer);
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 thisUnit = new Vector3(list[i][1] * 2 + 1, 0.1f, list[i][0] * 2 + 1);
            if (judgeCamp(thisUnit))
            {
                GameObject pointer = Instantiate(TA);
                pointer.name = "TA";
                pointer.tag = "Pointer";
                pointer.transform.SetParent(pointerCanvas.transform, false);
                pointer.transform.position = new Vector3(list[i][1] * 2 + 1, 0.1f, list[i][0] * 2 + 1);
            }
            else
            {
                GameObject pointer = Instantiate(IR);
                pointer.name = "IR";
                pointer.tag = "Pointer";
                pointer.transform.SetParent(pointerCanvas.transform, false);
                pointer.transform.position = new Vector3(list[i][1] * 2 + 1, 0.1f, list[i][0] * 2 + 1);
            }
        }
        stateChange(4);
    }
    /// <summary>
    /// Destroys every object tagged "Pointer" and empties both range lists; Destroy takes effect at
    /// the end of the frame, so the markers can still be found by tag until then.
    /// </summary>
    public void removePointer()
    {
        foreach (GameObject x in GameObject.FindGameObjectsWithTag("Pointer"))
            Destroy(x);
        GetPathsListG.Clear();
        GetAttackListG.Clear();
    }
    /// <summary>
    /// True when a unit of the side not moving stands on the moving side's base cell; endturn turns
    /// that into a win for the occupier.
    /// </summary>
    public bool primaryMission()
    {
        bool isallflag = isally(new Vector3(playerbaseloc[1] * 2 + 1, 0, playerbaseloc[0] * 2 + 1));
        if (!isallflag)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Checks only the opposing side's list, so the result is false exactly when an opposing unit
    /// occupies loc's cell; own units and empty cells give true.
    /// </summary>
    public bool isally(Vector3 loc)
    {
        bool allys = true;
        if (whoseturn == 1)
        {
            for (int i = 0; i < enemy.Count; i++)
            {
                if (((int)enemy[i].transform.position.x / 2 == (int)loc.x / 2)
                    && ((int)enemy[i].transform.position.z) / 2 == (int)loc.z / 2)
                {
                    allys = false;
                }
            }
        }
        else
        {
            for (int i = 0; i < player.Count; i++)
            {
                if (((int)player[i].transform.position.x / 2 == (int)loc.x / 2)
                    && ((int)player[i].transform.position.z) / 2 == (int)loc.z / 2)
                {
                    allys = false;
                }
            }
        }
        return allys;
    }
    public void Announce(GameObject chosenUnit)
    {
    }
    /// <summary>
    /// Resolves one attack between GetAttacker and GetAttackTarget, which must both be set
    /// beforehand. The attacker's damage is picked by the defender's armor (Basic_BATK against
    /// biological, Basic_AATK against armored, 0 otherwise) and scaled by the terrain value of the
    /// defender's cell. A counter-attack happens only if the defender would survive and both units
    /// have StrikeBack, and it uses the defender's matching attack, the attacker's terrain value
    /// and half strength. Both Damage calls come after all numbers are computed, and then both
    /// references are cleared.
    /// </summary>
    public void dmgExchange()
    {
        GameObject attack = GetAttacker;
        GameObject defend = GetAttackTarget;
        // maps is indexed [x cell, z cell], as in the rest of this class.
        float defEj = getEnvironmentDEF(maps[(int)defend.transform.position.x / 2, (int)defend.transform.position.z / 2]);
        float atkEj = getEnvironmentDEF(maps[(int)attack.transform.position.x / 2, (int)attack.transform.position.z / 2]);
        int atkDmg;
        int x = 0;
        int y = 0;
        switch (defend.GetComponent<UnitControl>().Un.Armor)
        {
            case "生物":
                atkDmg = attack.GetComponent<UnitControl>().Un.Basic_BATK;
                break;
            case "装甲":
                atkDmg = attack.GetComponent<UnitControl>().Un.Basic_AATK;
                break;
            default:
                atkDmg = 0;
                break;
        }
        x = dmgCounter(defEj, atkDmg, false);
        // Example: attack 40 on defender terrain 0.8 gives x = 32; a defender with 50 HP survives,
        // so a defender attack of 30 on attacker terrain 1.0 returns (int)(30 × 1.0 × 0.5) = 15.
        if ((defend.GetComponent<UnitControl>().Un.Current_HP-x) > 0 && attack.GetComponent<UnitControl>().Un.StrikeBack && defend.GetComponent<UnitControl>().Un.StrikeBack)
        {
            int defDmg;
            switch (attack.GetComponent<UnitControl>().Un.Armor)
            {
                case "生物":
                    defDmg = defend.GetComponent<UnitControl>().Un.Basic_BATK;
                    break;
                case "装甲":
                    defDmg = defend.GetComponent<UnitControl>().Un.Basic_AATK;
                    break;
                default:
                    defDmg = 0;
                    break;
            }
            y = dmgCounter(atkEj, defDmg, true);
        }
        defend.GetComponent<UnitControl>().Damage(x);
        attack.GetComponent<UnitControl>().Damage(y);
        GetAttacker = null;
        GetAttackTarget = null;
    }
    /// <summary>
    /// Maps a terrain code to the multiplier dmgCounter applies to damage taken on that cell; the
    /// HQ codes of both sides share one value.
    /// </summary>
    public float getEnvironmentDEF(int Terrain)
    {
        switch (Terrain)
        {
            case TheMapTerrainInfo.RedHQ:
                return TheMapTerrainInfo.HQ_EnvironmentDEF;
            case TheMapTerrainInfo.BlueHQ:
                return TheMapTerrainInfo.HQ_EnvironmentDEF;
            case TheMapTerrainInfo.plain:
                return TheMapTerrainInfo.plain_EnvironmentDEF;
            case TheMapTerrainInfo.grass:
                return TheMapTerrainInfo.grass_EnvironmentDEF;
            case TheMapTerrainInfo.forest:
                return TheMapTerrainInfo.forest_EnvironmentDEF;
            case TheMapTerrainInfo.hill:
                return TheMapTerrainInfo.hill_EnvironmentDEF;
            case TheMapTerrainInfo.mountain:
                return TheMapTerrainInfo.mountain_EnvironmentDEF;
            case TheMapTerrainInfo.valleybroadwise:
                return TheMapTerrainInfo.valleybroadwise_EnvironmentDEF;
            case TheMapTerrainInfo.valleyendwise:
                return TheMapTerrainInfo.valleyendwise_EnvironmentDEF;
            case TheMapTerrainInfo.river:
                return TheMapTerrainInfo.river_EnvironmentDEF;
            case TheMapTerrainInfo.road:
                return TheMapTerrainInfo.road_EnvironmentDEF;
            case TheMapTerrainInfo.village:
                return TheMapTerrainInfo.village_EnvironmentDEF;
            default:
                return -1.0f;
        }
    }
    /// <summary>
    /// Multiplies damage by the terrain value, and by 0.5 for a counter-attack, truncating toward
    /// zero; e.g. 25 × 0.9 = 22.5 becomes 22.
    /// </summary>
    public int dmgCounter(float TerrainEffect, int dmg, bool strikeBack)
    {
        float back = 1.0f;
        if (strikeBack)
        {
            back = 0.5f;
        }
        return (int)(dmg * TerrainEffect * back);
    }
    /// <summary>
    /// Called by name through Invoke in Update, so the method name must match that string.
    /// </summary>
    void EndGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// Parents the unit camera to unit at 3 right, 3 up and 4 behind in the unit's local space,
    /// turned 10° down and 5° left of the unit's heading, and raises its depth to 0 so it renders
    /// after cameras of lower depth.
    /// </summary>
    public void changeCam(GameObject unit)
    {
        supCam.GetComponent<Camera>().depth = 0;
        supCam.transform.SetParent(unit.transform);
        supCam.transform.localPosition = new Vector3(3f, 3f, -4f);
        supCam.transform.eulerAngles = unit.transform.eulerAngles + new Vector3(10f, -5f, 0f);
    }
    /// <summary>
    /// Drops the unit camera back to depth -2; it stays parented to the last unit it was attached
    /// to.
    /// </summary>
    public void camBack()
    {
        supCam.GetComponent<Camera>().depth = -2;
    }
}
