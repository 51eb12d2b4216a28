using UnityEngine;

public class CrossAppHelper : MonoBehaviour
{
    public static CrossAppHelper Instance{ set; get; }
    public bool promoAdShownOnce;
    // Start is called before the first frame update
    void Start()
    {
        if (Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

        }
    }


}
