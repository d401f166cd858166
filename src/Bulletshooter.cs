/*
 * Turns the ship with the horizontal axis or the level controller's left/right flags and fires a
 * bullet on Space. One second after start it sets the number the player must hit, copying the
 * value of a random comet from the controller's text list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bulletshooter : MonoBehaviour
{
    public float speed = 10f;  
    public Transform bulletPosition;
    public GameObject bulletPrefab;
    public int notoHit;
    public Text textonShip;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("GenerateRandomMiddleNumber", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            ShootBullets();
        }
        float input = Input.GetAxis("Horizontal");
        // The value is negated so positive (right) input turns the ship clockwise about z.
        transform.Rotate(new Vector3(0, 0, -(input * speed * Time.deltaTime)));


        // These turns add to any axis turn, and isLeft wins when both flags are set.
        if (ControllerScriptLvl3.cs.isLeft)
        {
            transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
        }
        else if (ControllerScriptLvl3.cs.isRight)
        {
            transform.Rotate(new Vector3(0, 0, -speed * Time.deltaTime));
        }
    }

    public void ShootBullets()
    {
        // The bullet takes the ship's rotation, so the push along transform.up follows the ship's
        // current heading.
        GameObject newBullet = Instantiate(bulletPrefab, bulletPosition.position, transform.rotation, transform.parent);
        newBullet.transform.GetComponent<Rigidbody2D>().AddForce(transform.up * 500f);
        SoundManager.sm.PlaySound(SoundManager.sm.level2Sounds.laserSound);
        // Destroy the bullet after 2 seconds absent of any collision
        Destroy(newBullet, 2f);
    }

    public void GenerateRandomMiddleNumber()
    {
        // allTexts needs at least one entry, since the integer Range excludes its upper bound and
        // gives an index from 0 to Count - 1.
        int randomIndex = Random.Range(0, ControllerScriptLvl3.cs.allTexts.Count);
        // The text and its EnemyCometScript share a parent, and the script sits on child 0.
        notoHit = ControllerScriptLvl3.cs.allTexts[randomIndex].transform.parent.transform.GetChild(0).GetComponent<EnemyCometScript>().currentValue;
        textonShip.text = notoHit.ToString();
    }
}
