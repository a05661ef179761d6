namespace TableHeader {





	public class TableHeader_Relationship {






		/// <summary>
		/// The key is the property name itself, so renaming the property breaks the lookup.
		/// </summary>
		public string	ID				{ get; set; } // <key> 속성명을 그대로 사용합니다.
		public string	BaseClass		{ get; set; } // <table id="ClassDef">
		public string	DetailClass		{ get; set; } // <table id="ClassDef">
	}




}
