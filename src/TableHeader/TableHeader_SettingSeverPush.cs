namespace TableHeader {


	public class TableHeader_SettingSeverPush {


		public int		ID				{ get; set; } // <key>

		/// <summary>
		/// Only 0 and 1 are defined.
		/// </summary>
		public int		Type			{ get; set; } //푸시 발송 형태. 수배. 미배. 사용시 Enum_ServerPushType 식별자 넣으면 됨. { 0 : 수배, 1 : 미배 }  

		public string	Desc			{ get; set; }
	}




}
