using System.Security.Cryptography;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class rakedCounter : MonoBehaviour
{
    /// <summary>
    /// Number of leaf piles raked. Start resets it because it is static.
    /// </summary>
    public static int rakedCount;
    public GameObject edwinCooking, edwinCoffee, putRakeBackTrigger, breakfast, edwinSitting;
    private bool choreDone;
    
    // Start is called before the first frame update
    void Start()
    {
        rakedCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame: while the count equals 1 the cooking setup is forced on each frame.
        if (rakedCount == 1){
            edwinCooking.SetActive(true);
            edwinCoffee.SetActive(false);
        }

        // 27 is the total that ends the chore; if the number of leaf piles changes, this must
        // change with it. Done once, so the put-back trigger stays off after it disables itself.
        if (rakedCount == 27 && !choreDone){
            choreDone = true;
            edwinCooking.SetActive(false);
            putRakeBackTrigger.SetActive(true);
            breakfast.SetActive(true);
            edwinSitting.SetActive(true);
        }
    }
}
