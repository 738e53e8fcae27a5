using UnityEngine;

/*************************地形信息*************************/
public class TheMapTerrainInfo
{
    public const int terrainSize = 100;

    public const int empty = 0;
    public const int RedHQ = 1;
    public const int BlueHQ = 2;
    public const int plain = 6;
    public const int grass = 7;
    public const int forest = 8;
    public const int hill = 9;
    public const int mountain = 10;
    public const int valleybroadwise = 11;
    public const int valleyendwise = 12;
    public const int river = 13;
    public const int road = 14;
    public const int village = 15;

    /***********************基地信息******************************/

    public const string HQ_discription = "基地：生物移动消耗1AP、装甲移动消耗1AP、+30%防护";
    public const int HQ_B_AP_Cost = 1;            //生物移动消耗          单个单位
    public const int HQ_A_AP_Cost = 1;            //装甲移动消耗          单个单位
    public const float HQ_EnvironmentDEF = 0.7f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float HQ_Recovery = 0.3f;        //恢复力影响            单个/范围（地图比例尺）

    /**********************平原信息******************************/

    public const string plain_discription = "平原：生物移动消耗2AP、装甲移动消耗2AP、不提供防护";
    public const int plain_B_AP_Cost = 2;            //生物移动消耗          单个单位
    public const int plain_A_AP_Cost = 2;            //装甲移动消耗          单个单位
    public const float plain_EnvironmentDEF = 1;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float plain_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /**********************草地信息******************************/

    public const string grass_discription = "草地：生物移动消耗2AP、装甲移动消耗2AP、不提供防护";
    public const int grass_B_AP_Cost = 2;            //生物移动消耗          单个单位
    public const int grass_A_AP_Cost = 2;            //装甲移动消耗          单个单位
    public const float grass_EnvironmentDEF = 1;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float grass_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /***********************森林信息*****************************/

    public const string forest_discription = "森林： 生物移动消耗3AP、装甲移动消耗5AP、+20%防护";
    public const int forest_B_AP_Cost = 3;            //生物移动消耗          单个单位
    public const int forest_A_AP_Cost = 5;            //装甲移动消耗          单个单位
    public const float forest_EnvironmentDEF = 0.8f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float forest_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /***********************土坡信息*****************************/

    public const string hill_discription = "土坡：生物移动消耗3AP、装甲移动消耗4AP、+10%防护";
    public const int hill_B_AP_Cost = 3;            //生物移动消耗          单个单位
    public const int hill_A_AP_Cost = 4;            //装甲移动消耗          单个单位
    public const float hill_EnvironmentDEF = 0.9f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float hill_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /***********************高山信息*****************************/

    public const string mountain_discription = "高山：生物移动消耗4AP、装甲不可移动、+20%防护";
    public const int mountain_B_AP_Cost = 4;            //生物移动消耗          单个单位
    public const int mountain_A_AP_Cost = 100;            //装甲移动消耗          单个单位
    public const float mountain_EnvironmentDEF = 0.8f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float mountain_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /********************峡谷（宽边）信息*************************/

    public const string valleybroadwise_discription = "峡谷：生物不可移动、装甲不可移动";
    public const int valleybroadwise_B_AP_Cost = 100;            //生物移动消耗          单个单位
    public const int valleybroadwise_A_AP_Cost = 100;            //装甲移动消耗          单个单位
    public const float valleybroadwise_EnvironmentDEF = 1;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float valleybroadwise_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /********************峡谷（窄边）信息*************************/

    public const string valleyendwise_discription = "峡谷：生物不可移动、装甲不可移动";
    public const int valleyendwise_B_AP_Cost = 100;            //生物移动消耗          单个单位
    public const int valleyendwise_A_AP_Cost = 100;            //装甲移动消耗          单个单位
    public const float valleyendwise_EnvironmentDEF = 1;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float valleyendwise_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /************************河流信息******************************/

    public const string river_discription = "河流：生物移动消耗4AP、装甲不可移动、+20%受到伤害";
    public const int river_B_AP_Cost = 4;            //生物移动消耗          单个单位
    public const int river_A_AP_Cost = 100;            //装甲移动消耗          单个单位
    public const float river_EnvironmentDEF = 1.2f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float river_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /*************************道路信息******************************/

    public const string road_discription = "道路：生物移动消耗1AP、装甲移动消耗1AP、+10%受到伤害";
    public const int road_B_AP_Cost = 1;            //生物移动消耗          单个单位
    public const int road_A_AP_Cost = 1;            //装甲移动消耗          单个单位
    public const float road_EnvironmentDEF = 1.1f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float road_Recovery = 0f;        //恢复力影响            单个/范围（地图比例尺）

    /***********************村庄信息*****************************/

    public const string village_discription = "村庄：生物移动消耗3AP、装甲移动消耗5AP、+30%防护";
    public const int village_B_AP_Cost = 3;            //生物移动消耗          单个单位
    public const int village_A_AP_Cost = 5;            //装甲移动消耗          单个单位
    public const float village_EnvironmentDEF = 0.7f;   //环境对攻击力的影响    单个/范围（地图比例尺）      0.7表示伤害减少30%     
    public const float village_Recovery = 0.2f;        //恢复力影响            单个/范围（地图比例尺）
}
