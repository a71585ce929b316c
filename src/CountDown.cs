/*
 * Runs three timed rounds and then a closing mask, with the shared round field driving every step.
 * Each round starts showMask and TimeCount together. showMask hides the Canvas, then after four
 * seconds sets the background, the lineup and fresh random looks, then shows that round's mask for
 * three seconds. TimeCount waits those same seven seconds, runs the countdown with colliders on,
 * and calls JudgeTheSurvivor. Judging sends off people whose sprites match that round's reference
 * person and starts the next round.
 */
using Random = UnityEngine.Random;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class CountDown : MonoBehaviour
{
    [Range(5,100)]
    public int CountDownTime;
    public GameObject countText;
    /// <summary>
    /// Each needs a BoxCollider2D; the colliders are on only during the countdown.
    /// </summary>
    public GameObject[] ToBeDisableTheirColider;
    public ScriptableObject[] test;
    public Peoples[] People;
    public MainScript mainScript;
    private string thisAccSkin;
    private string thisAccCus;
    private string thisAccHat;
    /// <summary>
    /// AccPeople[n] is round n's reference person, so at least three entries are needed.
    /// </summary>
    public List<Peoples> AccPeople;
    /// <summary>
    /// 0 to 2 while playing, 3 for the closing mask.
    /// </summary>
    private int round = 0;
    /// <summary>
    /// Summed over all rounds; nothing shown resets it.
    /// </summary>
    public int SumUpSurvivors = 0;
    public float AwaySpeed;
    /// <summary>
    /// Indexed by round: three round masks plus the closing one.
    /// </summary>
    public List<GameObject> masks;
    public List<Sprite> backgrounds;
    public GameObject background;

    private void Start()
    {
        LevelStart(0);
        // Mask 0 is thus already visible during the four seconds showMask waits.
        masks[round].GetComponent<SpriteRenderer>().enabled = true;
    }
    private void LevelStart(int round_start)//每个关卡的开始时间，总共分为0,1,2三个关卡
    {
        // The round field replaces the argument; Start and JudgeTheSurvivor both pass the current
        // round anyway.
        round_start = round;
        if (round_start<=2)
        {
            StartCoroutine(showMask(round_start));
            Debug.Log("start+" + round_start);
            // Started alongside showMask: its seven-second wait matches showMask's four plus
            // three, so counting begins as the mask hides.
            StartCoroutine(TimeCount(CountDownTime));
            Debug.Log("start2+" + round_start);
        }
        else if (round_start==3)
        {
            Debug.Log("123456");
            StartCoroutine(showMask(round_start));
        }
    }
    private IEnumerator TimeCount(int time)
    {
        Debug.Log("时间节点Time1"+ round);
        yield return new WaitForSeconds(7.0f);
        Debug.Log("时间节点Timr2" + round);
        for (int k = 0; k < ToBeDisableTheirColider.Length; k++)
        {
            ToBeDisableTheirColider[k].GetComponent<BoxCollider2D>().enabled = true;
        }
        // Runs time + 1 times: with 5 it shows 5, 4, 3, 2, 1, 0, one second apart.
        for (int i = 0; i <= time; i++)
        {
            int count = time - i;
            countText.GetComponent<Text>().text = count.ToString() + " Seconds to Next Check";
            yield return new WaitForSeconds(1.0f);
        }


        for (int k = 0; k < ToBeDisableTheirColider.Length; k++)
        {
            ToBeDisableTheirColider[k].GetComponent<BoxCollider2D>().enabled = false;
        }
        TimeUp();

    }
    private void LoadBackground(int round)
    {
        background.GetComponent<SpriteRenderer>().sprite = backgrounds[round];
    }
    private IEnumerator showMask(int round_Mask)
    {
        round_Mask = round;
        if (round_Mask<=2)
        {
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            Debug.Log("时间节点show1"+round_Mask);
            yield return new WaitForSeconds(4.0f);
            // After four seconds the new round is set up while the Canvas is hidden.
            LoadBackground(round_Mask);
            resetPositions();
            mainScript.Produce();

            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            masks[round_Mask].GetComponent<SpriteRenderer>().enabled = true;
            Debug.Log("时间节点show2"+round_Mask);
            yield return new WaitForSeconds(3.0f);
            masks[round_Mask].GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
            Debug.Log("时间节点show3"+round_Mask);
        }
        else if (round_Mask==3)
        {
            // After the last judging, the closing mask appears three seconds later and the Canvas
            // stays hidden.
            yield return new WaitForSeconds(3.0f);
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            masks[round_Mask].GetComponent<SpriteRenderer>().enabled = true;
        }
        
    }

    private void resetPositions()//重置每轮每个人的位置
    {
        // Eight slots 1.5 units apart from x = -12 to -1.5; People may hold at most eight, or
        // listPositions[j] runs out.
        List<Vector3> listPositions = new List<Vector3>();
        listPositions.Add(new Vector3(-12f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-10.5f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-9.0f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-7.5f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-6.0f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-4.5f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-3.0f, -4.8f, -0.1f));
        listPositions.Add(new Vector3(-1.5f, -4.8f, -0.1f));
        for (int j = 0; j < People.GetLength(0); j++)
        {
            People[j].transform.position = listPositions[j];
        }

    }

    private void TimeUp()
    {
        Debug.Log("entered time up" + round); JudgeTheSurvivor(round);
    }
    public void JudgeTheSurvivor(int round1)
    {
        // The reference looks are sprite names of three named children, so the assets assigned,
        // not the Peoples flags, decide a match.
        thisAccSkin = AccPeople[round1].transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
        thisAccCus = AccPeople[round1].transform.Find("SpriteCostum").GetComponent<SpriteRenderer>().sprite.name;
        thisAccHat = AccPeople[round1].transform.Find("SpriteHat").GetComponent<SpriteRenderer>().sprite.name;
        Debug.Log("entered judge");
        // Round 0 compares skin and costume, round 1 skin and hat, round 2 costume only.
        if (round1 == 0)
        {
            foreach (Peoples p in People)
            {
                
                string thatAccSkin = p.transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
                string thatAccCus = p.transform.Find("SpriteCostum").GetComponent<SpriteRenderer>().sprite.name;
                if (thatAccSkin == thisAccSkin && thatAccCus == thisAccCus)
                {
                    p.survive = true;
                }
                // A survive already true from elsewhere, such as MainScript.level1, is also
                // counted, sent off and cleared.
                if (p.survive == true)
                {
                    SumUpSurvivors++;
                    StartCoroutine(AccPeopleMove(p));
                    p.survive = false;
                }
            }
        }
        else if (round1 == 1)
        {
            foreach (Peoples p in People)
            {
                
                string thatAccSkin = p.transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
                string thatAccHat = p.transform.Find("SpriteHat").GetComponent<SpriteRenderer>().sprite.name;
                if (thatAccSkin == thisAccSkin && thatAccHat == thisAccHat)
                {
                    p.survive = true;
                }
                if (p.survive == true)
                {
                    SumUpSurvivors++;
                    StartCoroutine(AccPeopleMove(p));
                    p.survive = false;
                }
            }
        }
        else if (round1 == 2)
        {
            foreach (Peoples p in People)
            {
                
                string thatAccCus = p.transform.Find("SpriteCostum").GetComponent<SpriteRenderer>().sprite.name;
                string thatAccSkin = p.transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
                if (thatAccCus == thisAccCus)
                {
                    p.survive = true;
                }
                if (p.survive == true)
                {
                    SumUpSurvivors++;
                    StartCoroutine(AccPeopleMove(p));
                    p.survive = false;
                }
            }
        }
        // The next round starts at once; after round 2 this reaches 3, the closing mask.
        round++;
        LevelStart(round);
        Debug.Log("第几次:" + round1);
    }

    private IEnumerator AccPeopleMove(Peoples person)
    {
        // Seventeen steps 0.2 seconds apart; each moves 0.1 × AwaySpeed × deltaTime, so AwaySpeed
        // 50 at deltaTime 0.02 gives 0.1 per step, 1.7 in all.
        for(int i = 0; i <= 16; i++)
        {
            person.transform.Translate(new Vector3(-0.1f, 0, 0) * AwaySpeed * Time.deltaTime);
            yield return new WaitForSeconds(0.2f);
        }
    }
}
