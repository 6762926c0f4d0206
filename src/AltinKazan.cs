using UnityEngine;

public class AltinKazan : MonoBehaviour
{
    GameObject Player;
    public float Distance;
    private void Start()
    {
        Player = GameObject.FindWithTag("Player");

        // Integer range 0..12, so 5 of 13 values (about 38%) remove this coin at start.
        if (Random.Range(0, 13) <= 4)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        // The player may not exist yet at Start, so keep looking and skip the distance check until
        // found.
        if (Player == null)
        {
            Player = GameObject.FindWithTag("Player");
            return;
        }

        if (Vector3.Distance(Player.transform.position, transform.position) < Distance)
        {
            // Destroying right after paying means each coin pays 3 only once. The sound plays from
            // its own object, so it goes on after the coin is gone.
            UserInterface.Money += 3;
            AudioSource.PlayClipAtPoint(audio.clip, transform.position);
            Destroy(gameObject);
        }
    }

}
