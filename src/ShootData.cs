/*
 * Four plain data holders for shots and hits, each built by a static GetData that creates a new
 * instance and copies its arguments into public fields. ShootData records one shot: its firing
 * point, its straight-line and actual destinations, a lifetime and a hit material byte. It also
 * keeps a list of ShootResult entries, each with a target id, a local hit position, a time and a
 * score index. HitData ties an arrow to the target it struck. HitScoreData ties a shooter to
 * network hit info, and both keep a world hit position and a score index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShootData
{
	public float lifeTime;
	public Vector3 firePos;				// 쏜 위치.
	public Vector3 fireDirectDestPos;	// 직선으로 도달할 위치.
	public Vector3 fireDestPos;
	public byte matIndex;				// 부딪칠 마테리얼
	public ushort shotKey;				// 공 무제한 쓰기에서 사용.
	public List<ShootResult> listResults;

	public static ShootData GetData( Vector3 fire_pos, Vector3 fire_direct_dest_pos, Vector3 fire_dest_pos, float end_time, byte hit_mat )
	{
		ShootData data = new ShootData();
		data.firePos = fire_pos;
		data.fireDirectDestPos = fire_direct_dest_pos;
		data.fireDestPos = fire_dest_pos;
		data.lifeTime = end_time;
		data.matIndex = hit_mat;
		// shotKey always starts at 0, and GetData takes no key, so any other key must be set on
		// the returned object.
		data.shotKey = 0;
		// The list starts empty rather than null, so results can be added right away.
		data.listResults = new List<ShootResult>();
		return data;
	}
}


public class ShootResult
{
	public int id;
	public Vector3 hitLocalPos;
	public float hitTime;
	public int hitScoreIndex;

	public static ShootResult GetData( int target_id, Vector3 hit_pos, float hit_time, int hit_score_index )
	{
		ShootResult data = new ShootResult();
		data.id = target_id;
		data.hitLocalPos = hit_pos;
		data.hitTime = hit_time;
		data.hitScoreIndex = hit_score_index;
		return data;
	}
}


public class HitData
{
	public TargetObject target;
	public ArrowObject arrow;
	public Vector3 hitWorldPos;
	public int scoreIndex;
	public byte material;
	/*
	 * HitScoreData 는 같은 데이터에 대한 부수적인 정보들만 이용하니 통합해서 사용.
	*/

	public static HitData GetData( ArrowObject arrow_obj, TargetObject target_obj, int score_index, Vector3 pos, byte tag_material )
	{
		HitData data = new HitData();
		data.target = target_obj;
		data.scoreIndex = score_index;
		data.arrow = arrow_obj;
		data.hitWorldPos = pos;
		data.material = tag_material;
		return data;
	}
}

public class HitScoreData
{
	public Player shooter;
	public ArrowObject arrow;		// 강풍관련 처리.
	public Vector3 hitWorldPos;
	public int scoreIndex;
	public NetworkCommon.HitInfo info;
	public bool isDelayed;			// 지연 결과 처리여부. ( 데드의 경우 강풍 이후로 넘어가는 상황이 있어서 만들어진 값. )

	public static HitScoreData GetData( Player player, NetworkCommon.HitInfo hit_info, int score_index
										, Vector3 pos, ArrowObject arrow_obj, bool is_delayed )
	{
		HitScoreData data = new HitScoreData();
		data.shooter = player;
		data.info = hit_info;
		data.scoreIndex = score_index;
		data.arrow = arrow_obj;
		data.hitWorldPos = pos;
		data.isDelayed = is_delayed;
		return data;
	}

}
