using UnityEngine;

public class TossCoin : MonoBehaviour
{
    /// <summary>
    /// Decides the players first roles
    /// </summary>

    [SerializeField]
    int heads = 1;
    [SerializeField]
    int tails = 3;
    private int result;
    public GameObject player1;
    public GameObject player2;

    public GameObject Heads;
    public GameObject Tails;

    // Start is called before the first frame update
    void Start()
    {
        TossaCoin();
    }

    // Update is called once per frame
    void Update()
    {
        // Holding Space hides the coin result display.
        if (Input.GetKey(KeyCode.Space))
        {
            Heads.SetActive(false);
            Tails.SetActive(false);
        }
    }

    public void TossaCoin()
    {
        // Random.Range with ints excludes the upper bound, so result is 1 or 2: even odds.
        result = Random.Range(heads, tails);
        
        if (result == heads)
        {
            Heads.SetActive(true);
            // Heads makes player1 the runner; tails reverses the roles.
            player1.tag = "Runner";
            player2.tag = "Chaser";
            Debug.Log("ITS HEADS");
        }
        else
        {
            Tails.SetActive(true);
            player1.tag = "Chaser";
            player2.tag = "Runner"; 
            Debug.Log("ITS TAILS");
        }
    }
}
