/*
 * Remembers the one scene requested through ResourceManager and its callback, so that a later Load
 * or Clear can cancel that pending callback and unload the scene.
 */
using UnityEngine.SceneManagement;

public class AssetSceneLoader
{
	/// <summary>
	/// Name of the current scene; null or empty means nothing to clear.
	/// </summary>
	string m_filename;
	delegateSceneLoading m_callbackObject;

	// コンストラクタ
	public AssetSceneLoader()
	{
	}


	//----------------------------------------------------------------
	// ロード
	// (引数)
	// name : 登録名
	// callback : 終了時処理
	// use_async_load : 非同期ロードを使うか
	//----------------------------------------------------------------
	public void Load( string name, delegateSceneLoading callback, bool use_async_load = true )
	{
		// Drops the previous scene and its callback before this one replaces them.
		Clear();
		m_filename = name;
		m_callbackObject = callback;
		MonoSingleton<ResourceManager>.Instance.LoadScene( name, callback, use_async_load );
	}

	//----------------------------------------------------------------
	// クリア
	//----------------------------------------------------------------
	public void Clear()
	{
		// Covers the case where nothing was loaded or it was already cleared.
		if( string.IsNullOrEmpty( m_filename ) )
		{
			return;
		}
		MonoSingleton<ResourceManager>.Instance.CancelReserve<delegateSceneLoading>( m_filename, m_callbackObject );
		SceneManager.UnloadScene( m_filename );
		// Resetting both fields makes a repeated Clear return early.
		m_callbackObject = null;
		m_filename = null;
	}
}
