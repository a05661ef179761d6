/*
 * Builds extra objects onto the panel when it wakes and lets subclasses fetch them by name. For
 * each configured entry, it clones the prefab, places the clone under the entry's target
 * transform, and stores it under the prefab's name. Entries with no prefab are skipped. A prefab
 * whose name was already used is logged and skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 추가 오브젝트 붙이는 패널. 
/// </summary>
public class UIPopupPanelAttach : UINetPopupPanel {

    [SerializeField]
    private AttachData[] attachedData;

    private Dictionary<string, GameObject> m_dicAttached = new Dictionary<string, GameObject>();

    protected override void OnAwake() {
        base.OnAwake();

        MakeAttachData();
    }

    void MakeAttachData() {
        for ( int i = 0, cnt = attachedData.Length; i < cnt; i++ ) {
            if ( attachedData[ i ].objPrefab == null )
                continue;

            Transform originTransform = attachedData[ i ].objPrefab.transform;

            // The prefab's name is the dictionary key, so the first entry with a given name is
            // kept and any later one with the same name is never instantiated.
            if ( m_dicAttached.ContainsKey( originTransform.name ) ) {
                Debug.LogError( "Same Attached File Exist!!! : " + originTransform.name );
                continue;
            }

            GameObject obj = Instantiate( attachedData[ i ].objPrefab );
            Transform trans = obj.transform;

            // Assigning parent keeps the clone's world pose, so the prefab's own local values are
            // copied afterwards to place the clone relative to the target.
            trans.parent = attachedData[ i ].transTarget;
            trans.localPosition = originTransform.localPosition;
            trans.localRotation = originTransform.localRotation;
            trans.localScale = originTransform.localScale;

            m_dicAttached.Add( originTransform.name, obj );
        }
    }

    protected GameObject GetAttachedObject( string name ) {
        if ( !m_dicAttached.ContainsKey( name ) ) 
            return null;


        return m_dicAttached[ name ];
    }

    /// <summary>
    /// Yields default(T) for an unknown name; a known object lacking the component gives whatever
    /// GetComponent returns.
    /// </summary>
    protected T GetAttachedScript<T>( string name ) {
        GameObject obj = GetAttachedObject( name );

        if ( obj == null )
            return default(T);

        return obj.GetComponent<T>();
    }

    [System.Serializable]
    private class AttachData
    {
        public Transform transTarget;
        public GameObject objPrefab;
    }
}
