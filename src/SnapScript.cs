using UnityEngine;

public class SnapScript : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   /// <summary>
   /// Empty, so entering this trigger changes nothing.
   /// </summary>
   void OnTriggerEnter(Collider other)
    {
        
    }
    
}
