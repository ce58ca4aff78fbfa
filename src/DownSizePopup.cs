using UnityEngine;
using UnityEngine.UI;

public class DownSizePopup : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void closePopup()
    {
        // Removes the whole popup object, not just this component.
        Destroy(gameObject);
    }
}
