/*
 * Every 0.2 seconds, casts a ray from the mouse through the main camera. Depending on the hit
 * object's tag, it writes a terrain description or a unit's stats into one of two UI Text objects.
 * Terrain lookups use the grid taken from Map01 in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfo : MonoBehaviour
{
    //用于控制更新操作时间
    private float timeHit;
    private int[,] maps;

    public GameObject MapText;
    public GameObject UnitText;
    private void Awake()
    {
        timeHit = 0f;

        //地图01
        maps = Map01.map01;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //计时
        timeHit = timeHit + Time.deltaTime;
        // The timer is reset to 0 rather than reduced, so updates come at least 0.2 seconds apart.
        if (timeHit > 0.2f)
        {
            timeHit = 0;

            RaycastHit hitInfo;
            //从屏幕坐标发出射线
            bool Physics_hit = Physics.Raycast(Camera.main.ScreenPointToRay((Input.mousePosition)), out hitInfo);

            //射线碰撞到物体
            if (Physics_hit)
            {
                if (hitInfo.collider.gameObject.tag == "Terrain")
                {
                    // The cast applies before the division: a hit at x 5.7, z 3.1 reads maps[2,
                    // 1]. Only hits below 28 on both axes fit the grid, and small negatives down
                    // to -1.99 also truncate to 0.
                    showMapInfo(maps[(int)hitInfo.point.x / 2, (int)hitInfo.point.z / 2], (int)hitInfo.point.x, (int)hitInfo.point.z);
                }
                if(hitInfo.collider.gameObject.tag == "Player")
                {
                    showUnitInfo(hitInfo.collider.gameObject);
                }
                    
            }
        }
    }


    /// <summary>
    /// Codes with no case, such as 3 to 5, leave the description empty; the coordinates are still
    /// shown.
    /// </summary>
    private void showMapInfo(int mapType, int x, int z)
    {
        
        string charMap = "";
        switch (mapType)
        {
            case TheMapTerrainInfo.RedHQ:
                charMap = "基地：生物移动消耗1AP、装甲移动消耗1AP、+30%防护";
                break;
            case TheMapTerrainInfo.BlueHQ:
                charMap = "基地：生物移动消耗1AP、装甲移动消耗1AP、+30%防护";
                break;
            case TheMapTerrainInfo.plain:
                charMap = "平原：生物移动消耗2AP、装甲移动消耗2AP、不提供防护";
                break;
            case TheMapTerrainInfo.grass:
                charMap = "草地：生物移动消耗2AP、装甲移动消耗2AP、不提供防护";
                break;
            case TheMapTerrainInfo.forest:
                charMap = "森林： 生物移动消耗3AP、装甲移动消耗5AP、+20%防护";
                break;
            case TheMapTerrainInfo.hill:
                charMap = "土坡：生物移动消耗3AP、装甲移动消耗4AP、+10%防护";
                break;
            case TheMapTerrainInfo.mountain:
                charMap = "高山：生物移动消耗4AP、装甲不可移动、+20%防护";
                break;
            case TheMapTerrainInfo.valleybroadwise:
                charMap = "峡谷：生物不可移动、装甲不可移动";
                break;
            case TheMapTerrainInfo.valleyendwise:
                charMap = "峡谷：生物不可移动、装甲不可移动";
                break;
            case TheMapTerrainInfo.river:
                charMap = "河流：生物移动消耗4AP、装甲不可移动、+20%受到伤害";
                break;
            case TheMapTerrainInfo.road:
                charMap = "道路：生物移动消耗1AP、装甲移动消耗1AP、+10%受到伤害";
                break;
            case TheMapTerrainInfo.village:
                charMap = "村庄：生物移动消耗3AP、装甲移动消耗5AP、+30%防护";
                break;
        }

        // The X label shows world z and the Y label shows world x, both as whole world units
        // rather than grid indices.
        MapText.GetComponent<Text>().text = charMap +"\n坐标：X："+ z + "  Y："+ x;

    }
    private void showUnitInfo(GameObject unit)
    {
        // If the hit object has no UnitControl component, GetComponent returns null and this call
        // throws.
        UnitText.GetComponent<Text>().text = unit.GetComponent<UnitControl>().Un.showinfo();

    }


}
