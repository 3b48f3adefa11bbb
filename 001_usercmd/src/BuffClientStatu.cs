public class BuffClientStatu
{
    public const int BUFF_STEALTH = 1;     //隐身, 配置2501
    public const int BUFF_OUTOFCONTROL = 2;  //失控, 配置2502
    public const int BUFF_DETENTION = 3;   //缠绕, 配置2503 
    public const int BUFF_REVERSE_MOVE = 4; //反向移动, 配置2504
    public const int BUFF_DEFENSIVE = 5;    //防御
}
