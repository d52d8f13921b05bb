/*
 * Runs a four-choice vocabulary round on one word group. Start loads the group's words and calls
 * goNext(-1) to show the first question, and buttons A to D call goNext with their slot. A right
 * answer goes to Fight and, after the last word, records 1 to 3 stars. A wrong one goes to Fight,
 * shows the correct pair for three seconds and moves on only through resetError. curInx, oldTarget
 * and gameOver carry the round between calls, and Fight may also set gameOver.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExamProvider: MonoBehaviour {

	public UILabel examContent;
	public List<UILabel> choices;
	public List<UISprite> btns;
	List<WordItem> wordItems;

	public UILabel enemyLabel;
	public UISprite enemyIcon;

	public UIProgressBar enemyHpBar;

	public UISprite enemybar;

	public UISprite errorBoard;
	public UILabel errorTxt;

	public bool gameOver;

	/// <summary>
	/// Slot 0 to 3 that holds the correct definition for the word on screen.
	/// </summary>
	int oldTarget;
	/// <summary>
	/// Count of words shown so far, so the current word is wordItems[curInx-1].
	/// </summary>
	int curInx;

	QuestionBank questionBank;

	int errortimes;
	// Use this for initialization
	void Start ()
	{
		errortimes = 0;

		int groupId = GameIntent.Instance.groupId;

		wordItems = MissionDao.getWordListByGroup (groupId,GameIntent.Instance.judgeId);

		enemyIcon.spriteName = MissionDao.getBookByGroup (groupId);

		enemyLabel.text = wordItems.Count + "/" + wordItems.Count;
		enemyHpBar.value = 1;
		enemybar.color =new Color (1, enemyHpBar.value, enemyHpBar.value);
		
		curInx = 0;
		oldTarget =0;
		goNext (-1);

	}
	
	// Update is called once per frame
	void Update ()
	{
	}	

	public void A(){
		goNext (0);
	}

	public void B(){
		goNext (1);
	}

	public void C(){
		goNext (2);
	}

	public void D(){
		goNext (3);
	}

	void goNext(int choice){

		if (gameOver) {
			return;
		}

		if (choice >= 0) {
						//敌人被我杀掉
						if (choice == oldTarget) {

						GetComponent<Fight> ().answerRight();

						

							btns[choice].color = new Color(0.85098039f,1,0.64705882f);
							StartCoroutine (resetColor (btns[choice]));
					

							// curInx reaches Count only once the last word is on screen. Stars:
							// more than 3 errors gives 1, 1 to 3 errors gives 2, none gives 3; for
							// example, 2 errors gives 2 stars.
							if (curInx == wordItems.Count) {

									UnityEngine.Debug.Log ("win");
									gameOver =true;
									int groupId = GameIntent.Instance.groupId;
									if(errortimes > 3){
										UserDao.completeMission(groupId,1,GetComponent<Fight>().score);
										GetComponent<WinLose>().setWin(1);
									}else if(errortimes > 0){
										UserDao.completeMission(groupId,2,GetComponent<Fight>().score);
										GetComponent<WinLose>().setWin(2);
									}else{
										UserDao.completeMission(groupId,3,GetComponent<Fight>().score);
										GetComponent<WinLose>().setWin(3);
									}
							} 
							
							afterAnswer ();

						} else {


						GetComponent<Fight> ().answerWrong();

						MissionDao.getWordExtend(wordItems,wordItems[curInx-1]);
							
						btns[choice].color = new Color(1,165/255f,165/255f);
						errortimes ++;
						
						StartCoroutine (resetColor (btns[choice]));
						errorBoard.gameObject.SetActive (true);
						errorTxt.text = examContent.text + "\n" + choices [oldTarget].text;
						
						StartCoroutine (resetError ());
						}

		}else {
			afterAnswer();
		}
	}

	//完成一回合后的动作
	void afterAnswer(){
		if(gameOver)return;

		int target = Random.Range (0, 4);

		// Computed before curInx advances: with 10 words and curInx 3 the bar is 0.7 and tinted
		// (1, 0.7, 0.7).
		enemyHpBar.value = 1f - (float)curInx / wordItems.Count;
		enemybar.color =new Color (1, enemyHpBar.value, enemyHpBar.value);


		if(curInx < wordItems.Count){
			setAnswer (curInx,target);
			curInx++;
			enemyLabel.text = curInx + "/" + wordItems.Count;
				
			oldTarget = target;
		}

	}

	

	public IEnumerator resetColor(UISprite sp){
		yield return new WaitForSeconds(.2f);
		sp.color = Color.white;
	}

	public IEnumerator resetError(){
		yield return new WaitForSeconds(3);
		errorBoard.gameObject.SetActive (false);
		if(gameOver){
			GetComponent<WinLose>().setLose();
		}

		// Shows the next word, or does nothing once gameOver is set.
		afterAnswer ();
	}

	/// <summary>
	/// Needs at least four distinct words in the list, or the redraw loop below cannot find enough
	/// unused options.
	/// </summary>
	private void setAnswer (int tarId,int target)
	{
		examContent.text = wordItems [tarId].word;
				
		GetComponent<WordSound> ().play (wordItems [tarId].audio1);

		List<string> used = new List<string>();
		used.Add (wordItems [tarId].word);

		for (int i=0; i<4; i++) {
			
					//选项就是正确答案
					if (i == target) {
						choices [i].text = wordItems [tarId].def;
					} else {
						int other = Random.Range (0, wordItems.Count);
						if(other == tarId){
							UnityEngine.Debug.Log("相同。。。。。。。。。。。。。。。");
						}

						// Redraws until the option's word text is unused, so no option repeats the
						// asked word or another option.
						while(used.Contains(wordItems [other].word)){
							other = Random.Range (0, wordItems.Count);
							UnityEngine.Debug.Log("相同xxxx");
						}
						used.Add(wordItems [other].word);

						choices [i].text = wordItems [other].def;
				
					}
				}
		return;
	}



}
