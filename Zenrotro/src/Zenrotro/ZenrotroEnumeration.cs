namespace Zenrotro
{
	/// <summary>
	/// 网卡信息
	/// </summary>
	public class NetCardInfo
	{
		public string name;			//网卡名字
		public string description;	//网卡描述
		public string mac_addr;	//Mac地址
	}

	/// <summary>
	/// Plain data holder; all fields default to zero until set by caller.
	/// </summary>
	public class CardInformation
	{
		public int row;
		public int col;
		public int width;
		public int height;
		public int card_no;
	}
}
