namespace TableHeader {


	/// <summary>
	/// The visual and sound effect names for a target's spawn, death and hit.
	/// </summary>
	public class TableHeader_TargetEffectData {





		public int      ID						{ get; set; } // table record ID (Primary key)
		public string	ActivateEffName			{ get; set; } // name of visual effect while spawning target
		public string	ActivateSoundName		{ get; set; } // name of sound effect while spawning target
		public string	DeathEffName			{ get; set; } // name of visual effect while destroying target
		public string	DeathSoundName			{ get; set; } // name of sound effect while destroying target
		public string	HitEffName				{ get; set; } // name of visual effect while hitting target
		/// <summary>
		/// The base hit sound, listed next to the specific hit sound.
		/// </summary>
		public string	HitBaseSoundName		{ get; set; } // name of BASE sound effect while hitting target
		public string	HitSoundName			{ get; set; } // name of sound effect while hitting target



	}




}
