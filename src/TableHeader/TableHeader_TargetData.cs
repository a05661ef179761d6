namespace TableHeader {

	

	/// <summary>
	/// Target placement: shape, effect, score areas, life and start position, plus timing for
	/// animation, death and regen.
	/// </summary>
	public class TableHeader_TargetData {








		public int      ID						{ get; set; } // table record ID (Primary key)
		public int		ShapeID					{ get; set; } // <table id="TargetShapeData">
		public int		TargetEffectID			{ get; set; } // <table id="TargetEffectData">
		public int		TargetScoreAreaGroupID	{ get; set; } // <table id="TargetScoreAreaGroup">
		public string	SpecialScoreIndex		{ get; set; } // in-game index for target focus ( +TEAM_BLUE or 'index' )
		/// <summary>
		/// -1 means unlimited, so code that counts down life has to skip that value.
		/// </summary>
		public int		Life					{ get; set; } // Life count ( -1 == Unlimited )
		public float	PosX					{ get; set; } // initial position (X)
		public float	PosY					{ get; set; } // initial position (Y)
		public float	PosZ					{ get; set; } // initial position (Z)
		/// <summary>
		/// Only 0, 1 or 2 are defined.
		/// </summary>
		public int		TeamCheck				{ get; set; } // 0: individual 1:group 2:team
		public string	CtrlAniFileName			{ get; set; } // ControllAnimation control file in-game path
		public int		Attrib					{ get; set; }
		public float	CtrlAniStartDelay		{ get; set; }
		public int		IsRandomTarget			{ get; set; }
		/// <summary>
		/// DeathDelay is a float while RegenDelay is an int, so the two may be in different units.
		/// </summary>
		public float	DeathDelay				{ get; set; }
		public int		RegenDelay				{ get; set; }
		public float	Radius					{ get; set; }



	}




}
