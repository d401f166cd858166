/*
 * Moves each comet group toward the ship, turns it to face the ship, and resolves trigger
 * contacts. Hitting the comet whose product equals the ship's target number scores and replaces
 * it, a wrong comet costs a life, and touching the ship ends the game. The hit path updates the
 * controller's allTexts list, and both the ship's next target and each new comet's label are drawn
 * from it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnemyCometScript : MonoBehaviour
{
    public Text multiText;
    public int currentValue;
    public float speed = 10f;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (!ControllerScriptLvl3.cs.isGameOver)
        {
            // This local shadows the field, and the parent moves half of it per frame; speed 10 at
            // 60 fps gives about 0.083 units.
            float speed = this.speed * Time.deltaTime;
            Vector3 dir = ControllerScriptLvl3.cs.Spaceshooter.transform.position - transform.position;
            dir.Normalize();
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, ControllerScriptLvl3.cs.Spaceshooter.transform.position, speed * 0.5f);
            var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // Atan2 measures from the x axis, so subtracting 90 degrees points the local up axis
            // at the ship.
            transform.rotation = Quaternion.Euler(0, 0, angle - 90);
        }
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {

        // A contact with an object of the same name as this one takes neither of the first two
        // branches.
        if (other.name != this.gameObject.name && this.currentValue == ControllerScriptLvl3.cs.Spaceshooter.GetComponent<Bulletshooter>().notoHit && other.name != "BattleShip")
        {
            TimeManager.tm.DoSlowMotion();
            GameObject explodegameobject = Instantiate(ControllerScriptLvl3.cs.hitPrefab, transform.position, Quaternion.identity, transform.parent.parent);
            Destroy(explodegameobject, 2f);
            // Scaling the group to zero hides it at once while it stays alive for the coroutine.
            transform.parent.localScale = Vector3.zero;
            StartCoroutine(SpawnNewCometatHit());
            Destroy(other.gameObject);
            // The 3.1 s delay lands after the coroutine's 3 s wait, because destroying the parent
            // earlier would take this child with it and stop the replacement spawn.
            Destroy(transform.parent.gameObject, 3.1f);
            // The text is removed before the ship picks a new target, so this comet's entry cannot
            // be chosen.
            RemoveTextfromList();
            SoundManager.sm.PlaySound(SoundManager.sm.level2Sounds.correctSound);
            ControllerScriptLvl3.cs.counter++;
            ControllerScriptLvl3.cs.Spaceshooter.GetComponent<Bulletshooter>().GenerateRandomMiddleNumber();
            ScoreManagerLvl3.sm.UpdateScore();
        }
        else if (other.name != this.gameObject.name && this.currentValue != ControllerScriptLvl3.cs.Spaceshooter.GetComponent<Bulletshooter>().notoHit && other.name != "BattleShip")
        {
            TimeManager.tm.DoSlowMotion();
            ScoreManagerLvl3.sm.ReduceLife();
            SoundManager.sm.PlaySound(SoundManager.sm.level2Sounds.wrongSound);
            GameObject explodegameobject = Instantiate(ControllerScriptLvl3.cs.wronghitPrefab, transform.position, Quaternion.identity, transform.parent.parent);
            Destroy(explodegameobject, 2f);
        }
        else if(other.name == "BattleShip")
        {
            Debug.Log("GameOver called");
            ControllerScriptLvl3.cs.GameOver();
            other.gameObject.transform.DOScale(Vector3.zero, 0f);
            this.gameObject.SetActive(false);
            GameObject explodegameobject = Instantiate(ControllerScriptLvl3.cs.wronghitPrefab, transform.position, Quaternion.identity, transform.parent.parent);
            Destroy(explodegameobject, 2f);
        }
    }

    public IEnumerator SpawnNewCometatHit()
    {
        yield return new WaitForSeconds(3f);
        GameObject newComet = Instantiate(ControllerScriptLvl3.cs.EnemyCometPrefab, transform.parent.parent.position, Quaternion.identity, transform.parent.parent);
        // The new text is appended before the call below, which writes to the last list entry.
        ControllerScriptLvl3.cs.allTexts.Add(newComet.transform.GetChild(0).GetComponent<EnemyCometScript>().multiText);
        DefinetextfornewSpawn();
    }

    public void RemoveTextfromList()
    {
        for (int i = 0; i < ControllerScriptLvl3.cs.allTexts.Count; i++)
        {
            if (this.GetComponent<EnemyCometScript>().multiText == ControllerScriptLvl3.cs.allTexts[i])
            {
                ControllerScriptLvl3.cs.allTexts.RemoveAt(i);
            }
        }
    }

    public void DefinetextfornewSpawn()
    {
        // The integer Range excludes 12, so each factor is 1 to 11; for example, 7 and 8 give the
        // label "7X8" and the value 56.
        int firstNumber = Random.Range(1, 12); ;
        int secondNumber = Random.Range(1, 12);
        int Value = firstNumber * secondNumber;
        // This sets the value on this comet as well, and the new comet's value is set through its
        // own script below.
        this.currentValue = Value;
        string TextofGroupComets = firstNumber.ToString() + "X" + secondNumber.ToString();
        int LasttexttoChange = ControllerScriptLvl3.cs.allTexts.Count - 1;
        ControllerScriptLvl3.cs.allTexts[LasttexttoChange].text = TextofGroupComets;
        ControllerScriptLvl3.cs.allTexts[LasttexttoChange].transform.parent.transform.GetChild(0).GetComponent<EnemyCometScript>().currentValue = Value;
    }  
}
