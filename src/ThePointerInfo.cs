using UnityEngine;

public class ThePointerInfo : MonoBehaviour
{
    public GameObject awake;         //单位可，但待命
    public GameObject target;        //被攻击目标
    public GameObject moving_range;  //单位可移动范围
    public GameObject in_range;      //单位被地方攻击范围，但还不在攻击范围内（红色区域）
    public GameObject pathloc;       //路径点遮罩(在单位待命时可接受点击移动，保证能看到path)
    public GameObject finalloc;      //去往目的地遮罩

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
