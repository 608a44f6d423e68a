/*
 * When the player enters this quadrant, every other quadrant listed in Quadrantsmanager is
 * deactivated and DailyLevel's items are moved to this quadrant's spawn points. On exit, all
 * quadrants are switched back on. Quadrantsmanager.instance and DailyLevel.instance must already
 * be set.
 */
using UnityEngine;

public class QuadrantTriggerController : MonoBehaviour
{
    public static QuadrantTriggerController instance;
    /// <summary>
    /// Matched by index to DailyLevel.instance.itemForEachLevel, so it needs at least as many
    /// entries as that array.
    /// </summary>
    public Transform[] itemsSpawnPos;
    private void Awake()
    {
        instance = this;
       
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            print("Entered in this Quadrant : "+gameObject.name);
            // Turning every quadrant on first means only the non-matching ones end up off after
            // the loop.
            Quadrantsmanager.instance.AllQuadrantsActive(true);
            for(int i=0;i< Quadrantsmanager.instance.quadrants.Length; i++)
            {
                if(Quadrantsmanager.instance.quadrants[i].gameObject == gameObject)
                {
                  
                    for(int j=0;j < DailyLevel.instance.itemForEachLevel.Length; j++)
                    {
                        // Unity's object check skips items that are missing or destroyed.
                        if(DailyLevel.instance.itemForEachLevel[j].gameObject)
                        {
                            DailyLevel.instance.itemForEachLevel[j].gameObject.transform.position = itemsSpawnPos[j].position;
                            print("THis items Position CHanged : "+DailyLevel.instance.itemForEachLevel[j].name);

                        }
                    }
                    
                }
                else
                {
                    Quadrantsmanager.instance.quadrants[i].SetActive(false);
                }

            }


        }
    }

    private void OnTriggerExit(Collider other)
    {
        print("Exited in this Quadrant : " + gameObject.name);
        if (other.gameObject.tag == "Player")
        {
            Quadrantsmanager.instance.AllQuadrantsActive(true);
           
        }
    }
}
