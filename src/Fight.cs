/*
 * Turns quiz answers into combat feedback: ExamProvider calls answerRight or answerWrong, which
 * change the score, player health and a magic gauge and fire bullet prefabs. The gauge moves
 * through isInBig states: 0 drains slowly each frame, 1 is full and held for six seconds by
 * cancelBig, and 2 drains fast until empty. When health falls to 0.05 or below, it ends the round
 * in both itself and ExamProvider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Fight : MonoBehaviour
{
		public UIRoot uiroot;
		public UILabel playerScore;
		public UILabel bloodMinusTxt;
		public int score;
		public UISprite enemy;
		//敌人
		public Transform hptrans;
		//接受魔法效果的位置
		public Transform magictrans;

		public EnemyIcon enemyIcon;

		public UIProgressBar enemyHpBar;
		public UIProgressBar playerHpBar;
		public UIProgressBar magicHpBar;

		public UITexture bar_shine;


		float magicHp;
		int isInBig = 0;

		public bool gameOver = false;

		/// <summary>
		/// Correct answers so far; flashRating uses it to pick the rating text.
		/// </summary>
		public int clickCount;

		float playerHp = 1f;

		public UILabel loseTxt;
		public UILabel winTxt;

		public UILabel gameScore;
		// Use this for initialization
		void Start ()
		{
		Umeng.Analytics.PageBegin ("fight");

				
		}
	
		// Update is called once per frame
		void Update ()
		{

					if (magicHp > 0) {
							if (isInBig == 0) {
									//魔法大招没有打开
									//魔法值慢慢下降
									magicHp -= 0.0002f;
									magicHpBar.value = magicHp;
								
							} else if (isInBig == 1) {
									//魔法大招打开的第一阶段
							} else if (isInBig == 2) {
									//魔法大招打开的第二阶段
									//进度条正常下降
									magicHp -= 0.05f;
									// From a full gauge this takes about 19 frames at 0.05 each,
									// then returns to state 0 with the gauge at zero.
									if (magicHp <= 0.05f) {
											isInBig = 0;
											magicHp = 0f;
									}
									magicHpBar.value = magicHp;
							}
					}
					 
					if (Input.GetKeyDown (KeyCode.Escape)) {
							goBack ();
					}
		}
	
	public void goBack ()
	{

				Umeng.Analytics.PageEnd ("fight");

						GameLoad.Instance.goBack ();
	}



		public void answerRight(){

				// A full gauge makes this a big hit worth 20 points; otherwise the hit is worth 5.
				if ( magicHp >= 1 ) {
						score += 20;
						playerScore.text = "分数" + score;
						bigHit ();
				} else {
						score += 5;
						playerScore.text = "分数" + score;
						normalHit ();
				}
			
				// Checked before the 0.25 is added: at 0.75 this answer fills the gauge and starts
				// the held phase.
				if (magicHp + 0.25 >= 1 && isInBig == 0) {
						isInBig = 1;
						bar_shine.gameObject.SetActive (true);
						StartCoroutine (cancelBig ());
				}
				


				flashRating ();
				StartCoroutine (enemyShake ());
				
				// In state 1 Update does not drain, so the gauge stays at or above 1 and later
				// right answers stay big hits.
				magicHp += 0.25f;
				magicHpBar.value = magicHp;
		}

		//回答错误
		public bool answerWrong ()
		{
		
				// Any wrong answer starts the fast drain, which ends a held phase early.
				isInBig = 2;
				//血量伤害
				playerHp -= 0.2f;
				
				enemyHit ();


				playerHpBar.value = playerHp;


				// Five wrong answers take health from 1 to about 0, and the 0.05 threshold absorbs
				// float rounding. ExamProvider ignores the return value and shows the lose panel
				// from resetError.
				if (playerHp <= 0.05) {
						gameOver = true;
						GetComponent<ExamProvider> ().gameOver = true;
						UnityEngine.Debug.Log("lose");
						return true;
				}
			return false;
		}

		public void flashRating ()
		{


				TweenPosition tp =null;
					clickCount ++;
					if(clickCount <= 4){
						bloodMinusTxt.text = "GOOD";
					}else if(clickCount <= 7){
						bloodMinusTxt.text = "PERFECT";
					}else{
						bloodMinusTxt.text = "EXCELLENT";
					}
					if (bloodMinusTxt.GetComponent<TweenPosition> () == null) {

							tp = bloodMinusTxt.gameObject.AddComponent<TweenPosition> ();
							
					}else{
							tp = bloodMinusTxt.gameObject.GetComponent<TweenPosition>();
					}

			// Reset so the tween replays from its start on every right answer.
			tp.ResetToBeginning();
				tp.from = new Vector3 (181, 392, 0);
				tp.to = playerScore.transform.localPosition;
				tp.duration = 1f;
				tp.delay =0.2f;
				tp.PlayForward ();
		
				StartCoroutine (enemyBloodMinus ());
		}

		public IEnumerator enemyBloodMinus ()
		{
				yield return new WaitForSeconds (1.2f);
				bloodMinusTxt.text = string.Empty;
		}

		public IEnumerator enemyShake ()
		{
				yield return new WaitForSeconds (0.2f);
				enemyIcon.Shake (); 
		}

		IEnumerator  cancelBig(){
				yield return new WaitForSeconds (6.0f);
				// A wrong answer may have ended the full phase already; the gauge then keeps its state.
				if (isInBig == 1)
						isInBig = 2;
				bar_shine.gameObject.SetActive (false);
		}




		public void normalHit ()
		{
			GameObject bullet = (GameObject)GameObject.Instantiate (Resources.Load<GameObject> ("bullet/Bullet0"));
				bullet.GetComponent<Bullet> ().bulletFly (magictrans, enemy.transform);

				
		}


				public void bigHit ()
				{
		
			GameObject bullet = (GameObject)GameObject.Instantiate (Resources.Load<GameObject> ("bullet/Bullet1"));
					bullet.GetComponent<Bullet> ().bulletFly	 (magictrans, enemy.transform);
				}
	
				public void enemyHit ()
				{
		
			GameObject bullet = (GameObject)GameObject.Instantiate (Resources.Load<GameObject> ("bullet/Bullet2"));
					bullet.GetComponent<Bullet> ().bulletFly (enemy.transform, hptrans);
				}
}
