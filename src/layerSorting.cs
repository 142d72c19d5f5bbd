/*
 * On Awake, copies the inspector's sorting layer name and order onto this object's MeshRenderer,
 * which must be present.
 */
using UnityEngine;

public class layerSorting : MonoBehaviour
{
    public int SortingOrder;
    public string SortingLayerName = "Default";  // Default 


    void Awake()
    {

        gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
        gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
    }
}
