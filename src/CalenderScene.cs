/*
 * Shows the current month of a career-mode calendar: Start fills the day, target and timer labels
 * from GameManager, reveals the day cells up to the current day and gives the last one a tweened,
 * clickable current-day texture. Clicking it pushes the item-unlocked panel when a new item is
 * unlocked, else logs the month name and pushes career mode.
 */
using UnityEngine;
public class CalenderScene : BasePanel
{
	
	public Texture currentDay;
	public UILabel totalDayLb,targetLb,timeLb;
	public GameObject[] monthsArray;
	public string[] months;
	
	void Start ()
	{
		MRUtilities.Instance.LogScreen("Calender_IceCreamShop");
		MRUtilities.Instance.HideCrossPromoBanner();
		SoundManager.Instance.PlayBackgroundSound();
		totalDayLb.text = "Day   "+GameManager.Instance.TotalDaysCount;
		targetLb.text = GameManager.Instance.CareerModeTarget+"M";
		// The timer is in seconds; for 125 it gives minutes 2 and seconds 5, shown as "02:05".
		int minutes = Mathf.FloorToInt(GameManager.Instance.CareerModeTimer / 60f);
		int seconds = Mathf.RoundToInt(GameManager.Instance.CareerModeTimer % 60);
		timeLb.text = minutes.ToString("00") + ":" + seconds.ToString("00");
		
		monthsArray[GameManager.Instance.CurrentMonth-1].SetActive(true);
		int count = 0;
		// Each seventh child (indices 6, 13, 20...) stays inactive; CurrentDayIndex 8 shows
		// children 0 to 5 and 7.
		while(count<GameManager.Instance.CurrentDayIndex){
			if((count+1)%7!=0){
				monthsArray[GameManager.Instance.CurrentMonth-1].transform.Find("days").GetChild(count).gameObject.SetActive(true);
			}
			count++;
		}

		// After the loop count equals CurrentDayIndex, so child count-1 is today's cell.
		monthsArray[GameManager.Instance.CurrentMonth-1].transform.Find("days").GetChild(count-1).gameObject.GetComponent<UITexture>().mainTexture = currentDay;
		monthsArray[GameManager.Instance.CurrentMonth-1].transform.Find("days").GetChild(count-1).gameObject.GetComponent<UITexture>().MakePixelPerfect();
		monthsArray[GameManager.Instance.CurrentMonth-1].transform.Find("days").GetChild(count-1).gameObject.GetComponent<TweenScale>().PlayForward();
		monthsArray[GameManager.Instance.CurrentMonth-1].transform.Find("days").GetChild(count-1).gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	public void DayBtnClicked(){
		SoundManager.Instance.PlayButtonClickSound();
		
		if (GameManager.Instance.isNewItemUnlocked) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.ItemUnlocked);
		} else {
			MRUtilities.Instance.LogEvent ("Current Month", months [GameManager.Instance.CurrentMonth - 1], GameManager.Instance.CurrentDayIndex.ToString ());
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CareerMode);
		}
	}
}
