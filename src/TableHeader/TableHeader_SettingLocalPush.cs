/*
 * One row keyed by a string ID, with a seconds value in Value1 and a description.
 */
namespace TableHeader {

	

	public class TableHeader_SettingLocalPush {






		public string      ID                      { get; set; } // <key>
		public int Value1 { get; set; }				//  발송할 초(second)
		public string	Desc					{ get; set; }
	}




}
