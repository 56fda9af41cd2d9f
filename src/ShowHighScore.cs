/*
 * On Start, adds the last game's ClassicScore and TimeScore into their saved running totals and
 * zeroes them, so each score is counted once. For example, a total of 40 plus a ClassicScore of 7
 * saves 47 and 0. Update then shows both totals each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHighScore : MonoBehaviour {

    public int classictotalscore;
    public int timetotalscore;

    public Text showhighscoretext;
    public Text showtimehighscoretext;
    
    // Use this for initialization
	void Start () {

        classictotalscore = PlayerPrefs.GetInt("ClassicTotalScore") + PlayerPrefs.GetInt("ClassicScore");
        PlayerPrefs.SetInt("ClassicTotalScore", classictotalscore);
        PlayerPrefs.SetInt("ClassicScore", 0);

         timetotalscore = PlayerPrefs.GetInt("TimeTotalScore") + PlayerPrefs.GetInt("TimeScore");
        PlayerPrefs.SetInt("TimeTotalScore", timetotalscore);
        PlayerPrefs.SetInt("TimeScore", 0);

    }
	
	// Update is called once per frame
	void Update () {

        showhighscoretext.text = string.Empty + classictotalscore;
        showtimehighscoretext.text = string.Empty + timetotalscore;

	}
}
