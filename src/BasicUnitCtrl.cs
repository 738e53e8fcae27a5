/*
 * Abstract MonoBehaviour base that declares move, damage, attack and death hooks for concrete unit
 * controllers to implement; its own Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.AI;

public abstract class BasicUnitCtrl : MonoBehaviour
{
    protected abstract void MoveTo(Vector3 go, float dis);//移动

    public abstract void Damage(int damage);//受伤

    protected abstract void Attack(Vector3 selectEnemy);//攻击

    protected abstract void Death();//死亡

    // Start is called before the first frame update
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

    }

}
