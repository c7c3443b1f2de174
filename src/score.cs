/*
 * Keeps a running score that grows each frame while the Player object exists, scaled by a ring
 * bonus, the saved difficulty and a shared multiplier, and shows it on the attached UILabel. Start
 * resets the static score and multiplier and starts a coroutine that raises the multiplier each
 * second, while pickups add to or reset it through the message methods below. Once the player is
 * gone, a single game-over pass plays a sound and, on a new best, saves the high score and
 * notifies the highscore object.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class score : MonoBehaviour
{
    public AudioClip gameOverSound;
    public int roundedScore;
    [NonSerialized]
    public static float scoreCounter;
    [NonSerialized]
    public static float multiplyer = 1;
    GameObject player;
    private bool checkPlayer = true;
    private int difficultyMode;

    public virtual void Start()
    {
        difficultyMode = PlayerPrefs.GetInt("difficulty");
        // These fields are static and outlive this component, so they are reset here or a previous
        // run's score and multiplier would carry over.
        multiplyer = 1;
        scoreCounter = 0;
        player = GameObject.Find("Player");
        StartCoroutine(IncreaseMultiplyer());
    }

    public virtual void Update()
    {
        float ringMultiplyer = 1.1f;
        float mediumMultiplyer = 1.2f;
        float hardMultiplyer = 1.4f;
        if (player != null)
        {
            float ringFactor = 1;
            if (Shop.ring)
            {
                ringFactor = ringMultiplyer;
            }
            float difficultyFactor = 0;
            if (difficultyMode == 0)
            {
                difficultyFactor = 1;
            }
            else if (difficultyMode == 1)
            {
                difficultyFactor = mediumMultiplyer;

            }
            else
                difficultyFactor = hardMultiplyer;
            // In hard mode with the ring, multiplier 1 and 60 fps, each frame adds 10 × (1/60) ×
            // 0.9 × 1.1 × 1.4 ≈ 0.231, about 13.9 points a second.
            scoreCounter += (10 * Time.deltaTime * 0.9f) * ringFactor * difficultyFactor * multiplyer;
            roundedScore = (int)Mathf.Round(scoreCounter);
            if (multiplyer <= 1)
                if (Cheats.cheatsOn)
                    gameObject.GetComponent<UILabel>().text = "SCORE: " + roundedScore;
                else
                    gameObject.GetComponent<UILabel>().text = "SCORE: " + roundedScore;
            else
                if (Cheats.cheatsOn)
                    gameObject.GetComponent<UILabel>().text = "(SCORE:" + roundedScore + ")";
                else
                    gameObject.GetComponent<UILabel>().text = "SCORE: " + roundedScore;
        }
        else if (checkPlayer == true)
        {
            // Cleared first so the sound and high-score check run only on the first frame without
            // a player.
            checkPlayer = false;
            audio.PlayOneShot(gameOverSound);
            gameObject.GetComponent<UILabel>().text = "SCORE: " + roundedScore;
            // PlayerPrefs.GetFloat returns 0 when no high score is stored, so any positive score
            // counts as new.
            if (roundedScore > PlayerPrefs.GetFloat("highscore"))
            {
                if (!Cheats.cheatsOn)
                {
                    PlayerPrefs.SetFloat("highscore", roundedScore);
                }
                GameObject highscore = GameObject.Find("highscore");
                highscore.SendMessage("updateScore", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public virtual void addMultiplyer()
    {
        // Sent by a multiplier pickup that the player takes.
        multiplyer += 1;
    }

    public virtual void lostMultiplyer()
    {
        // Sent by a multiplier pickup that the player passes by.
        multiplyer = 1;
    }

    public virtual IEnumerator IncreaseMultiplyer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Adds about one whole step every 30 seconds (30 × 0.033 = 0.99), on top of pickups;
            // lostMultiplyer drops it back to 1.
            multiplyer += 0.033f;
        }
    }
}
