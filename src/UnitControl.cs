/*
 * Drives one unit's grid movement and its attack animation, calling into GameManage for paths,
 * targets and damage. preMove turns a clicked point into a waypoint list; FixedUpdate steers
 * toward each waypoint and Update loads the next one once it is reached, finally writing the
 * leftover AP and returning the camera. tryAttack checks the clicked point against the attack
 * list, then Attack triggers the damage exchange and a lunge-and-return that FixedUpdate plays
 * through stateFlag 3. Cells are 2 world units wide: cell = (int)coord / 2 and cell centre = cell
 * * 2 + 1.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class UnitControl : BasicUnitCtrl
{
    /// <summary>
    /// Set only by stateChange: 0 to 4 for known states, -1 otherwise; FixedUpdate acts only on 2
    /// and 3.
    /// </summary>
    private int stateFlag;
    private bool unChosen;
    private bool isChosen;
    private bool canMove;
    private bool preAttack;
    private bool underAttack;

    GameManage GM;
    private Vector3 priPos, priRot, tempPos, tarPos;
    private int moveStageIndex;
    private bool stopped, backed;
    /// <summary>
    /// Arrival tolerance in world units; Gohit uses five times it (0.5) as the lunge length.
    /// </summary>
    private float distance;
    private List<Vector3> moveList;
    private int tempAP;

    public bool GetChosen { get { return isChosen; } set { isChosen = value; } }
    public List<Vector3> GetMoveList { get { return moveList; } set { moveList = value; } }
    public int getTempAP { get { return tempAP; } set { tempAP = value; } }

    public Unit Un; 

    void Awake()
    {
        moveList = new List<Vector3>();
    }    
    void Start()
    {
        GM = GameObject.Find("GameController").GetComponent<GameManage>();
        distance = 0.1f;
        canMove = false;
        moveStageIndex = 0;
        stopped = true;
        backed = true;
        GetChosen = false;
        priPos = transform.position;
        priRot = transform.eulerAngles;
        tempPos = Vector3.zero;
        tarPos = Vector3.zero;
    }

    /// <summary>
    /// MoveTo sets stopped on arrival, and the next Update picks that up and loads the following
    /// waypoint.
    /// </summary>
    void Update()
    {
        if (stopped && canMove)
        {
            moveStageIndex++;
            formulateMovement(moveStageIndex);
        }
    }

    void FixedUpdate()
    {
        switch (stateFlag)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                MovingOut();
                break;
            case 3:
                Gohit(tarPos, distance);
                break;
            case 4:
                break;
            default:
                break;
        }

        if (canMove && !stopped)
        {
            MoveTo(tarPos, distance);
            priPos = transform.position;
            priRot = transform.eulerAngles;
        }
    }

    void MovingOut()
    {
    }

    void Firing()
    {
        priPos = transform.position;
        priRot = transform.eulerAngles;
        backed = false;
        stateChange(3);
    }

    GameObject formulateTarget(List<int[]> attackList, Vector3 target)
    {
        GM.GetAttackTarget = null;
        for (int i = 0; i < attackList.Count; i++)
        {
            // x = 5.3 gives (int)5.3 / 2 = 2; entries are [row from z, column from x], and only a
            // matching entry yields a target.
            if (attackList[i][1] == (int)target.x / 2 && attackList[i][0] == (int)target.z / 2)
            {
                return GM.findUnitByLoc(target);
            }
        }
        return null;
    }

    List<Vector3> formulatePath(List<int[]> pathList, Vector3 goThere)
    {
        GetMoveList.Clear();
        for (int i = 0; i < pathList.Count; i++)
        {
            // Entries are [row, column, AP, parent index]; an unmatched or occupied cell returns
            // an empty list, so preMove does nothing.
            if (pathList[i][0] == (int)goThere.z / 2 && pathList[i][1] == (int)goThere.x / 2 && !GM.isUnitBlocked(goThere))
            {
                getTempAP = pathList[i][2];
                List<Vector3> path = new List<Vector3>();
                path.Add(new Vector3(pathList[i][1] * 2 + 1, 0, pathList[i][0] * 2 + 1));
                // Follows parent links from the destination and stops at index 0, which is never
                // added. Example: entries 1 = (0,1,parent 0) and 2 = (0,2,parent 1); a click at x
                // = 5, z = 1 collects [(5,0,1),(3,0,1)], reversed to [(3,0,1),(5,0,1)].
                for (int j = pathList[i][3]; j != 0; j = pathList[j][3])
                {
                    path.Add(new Vector3(pathList[j][1] * 2 + 1, 0, pathList[j][0] * 2 + 1));
                }

                path.Reverse();
                return path;
            }
        }
        return new List<Vector3>();
    }

    private void formulateMovement(int moveStage)
    {
        if (moveStage < moveList.Count)
        {
            tarPos = moveList[moveStage];
            stopped = false;
        }
        else
        {
            // Past the last waypoint the move ends: the stored AP becomes the unit's current AP
            // and the camera is handed back.
            canMove = false;
GetMoveList.Clear();
            Un.Current_AP = getTempAP;
            GM.camBack();
        }
    }

    void Gott(Vector3 go, float dis)
    {
        transform.Translate(go * Time.deltaTime * 0.05f, Space.World);
        Debug.Log("99");
    }

    void Gohit(Vector3 go, float dis)
    {
        if (!backed)
        {
            // Lunge at 5 units/s until 0.5 units from the rest pose, then aim back at it.
            if (Vector3.Distance(priPos, transform.position) < dis * 5f)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, go, Time.deltaTime * 5f);
            }
            else
            {
                backed = true;
                tarPos = priPos;
            }
        }
        else
        {
            if (Vector3.Distance(transform.position, go) > dis)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, go, Time.deltaTime * 5f);
            }
            else
            {
                // Snapping removes any leftover offset and restores the rotation before returning
                // to state 0.
                GoBack();
                stateChange(0);
            }
        }
    }

    void GoBackParameter()
    {
    }

    void GoBack()
    {
        transform.position = priPos;
        transform.eulerAngles = priRot;
    }

    protected override void MoveTo(Vector3 go, float dis)
    {
        // The look target takes the unit's own y, so it turns only horizontally and moves forward
        // at 5 units/s.
        if (Vector3.Distance(transform.position, go) > dis)
        {
            tempPos = go;
            tempPos.y = transform.position.y;
            transform.LookAt(tempPos);
            transform.Translate(Vector3.forward * Time.deltaTime * 5f);
        }
        else
        {
            stopped = true;
        }
    }

    public override void Damage(int damage)
    {
        Un.Current_HP = Un.Current_HP - damage;
        if (Un.Current_HP <= 0)
        {
            Death();
        }
    }

    protected override void Attack(Vector3 selectEnemy)
    {
        // tryAttack sets GM.GetAttackTarget and this sets GetAttacker, both before dmgExchange;
        // the sound needs at least two AudioSources.
        if (!Un.Fired)
        {
            GM.GetAttacker = this.gameObject;

            this.gameObject.GetComponents<AudioSource>()[1].Play();

            GM.dmgExchange();
            

            Un.Fired = true;
            tarPos = selectEnemy;
            Firing();
        }
    }

    protected override void Death()
    {

        GM.callRedraw(this.gameObject);

        Destroy(gameObject);
    }

    void stateChange(int state)
    {
        // Clearing every flag first also clears canMove, so entering any state halts path
        // movement.
        stateFlag = -1;
        unChosen = false;
        GetChosen = false;
        canMove = false;
        preAttack = false;
        underAttack = false;
        switch (state)
        {
            case 0: unChosen = true; stateFlag = state; break;
            case 1: GetChosen = true; stateFlag = state; break;
            case 2: canMove = true; stateFlag = state; break;
            case 3: preAttack = true; stateFlag = state; break;
            case 4: underAttack = true; stateFlag = state; break;
            default: break;
        }
    }

    public void preMove(Vector3 hitpoint)
    {
GetMoveList = formulatePath(GM.pathsListG, hitpoint);

       if (GetMoveList.Count != 0)
        {
            canMove = true;
            stopped = false;
            moveStageIndex = 0;
            this.gameObject.GetComponent<Audio>().stop = false;
GM.changeCam(this.gameObject);
            formulateMovement(moveStageIndex);
        }
    }

    public void tryAttack(Vector3 selectEnemy)
    {
        GM.GetAttackTarget = null;
        // GetAttackTarget is reset first, so a click on an ally or an unlisted cell leaves it null
        // and no attack happens.
        if (!GM.isally(selectEnemy))
        {
            GM.GetAttackTarget = formulateTarget(GM.GetAttackListG, selectEnemy);
        }
        if (GM.GetAttackTarget != null)
        {
            selectEnemy.y = transform.position.y;
            transform.LookAt(selectEnemy);
            Attack(selectEnemy);
        }
    }
}
