/*
 * Handles the previous and next chapter buttons on the main menu, with the direction chosen by
 * nChapNext. Going forward needs the PlayerPrefs flag chapter_own plus cur_chapter to be 1;
 * otherwise the unlock popup is toggled. Going back needs cur_chapter to be at least 1. Outside
 * debug mode a fade_chapter prefab is spawned, and the actual switch runs in its fade-in-complete
 * callback. That callback swaps leaf managers and chapter roots, changes xStage.cur_chapter, shows
 * or hides the edge buttons and refreshes the number and star widgets.
 */
using UnityEngine;
using System.Collections;

public class btn_chap : xUIButton
{
	/// <summary>
	/// Set by whichever instance starts last; setRefreshStageList reads chap_num through it.
	/// </summary>
	public static btn_chap me = null;
	
	public GameObject[] chap_num;
	public GameObject[] stars;

	public GameObject bird_b;
	public GameObject bird_s;
	
	public bool nChapNext = true;
	
    
    /// <summary>
    /// Writes the current chapter into every chap_num score widget. Start must have run first so
    /// that me is set.
    /// </summary>
    public static void setRefreshStageList()
    {
		foreach(GameObject c in me.chap_num)
		{
			c.GetComponent<xScore>().setScore(xStage.cur_chapter);
		}
	}
	
    void Start()
    {
		me = this;
    }
    
    void onClick()
    {
		if(xMusic.me != null && mode_main.me != null)
		{
			xMusic.me.PlaySound(mode_main.me.s_chapter);
		}
		
		if(nChapNext)
		{
			// The key uses the chapter shown now, read before any increment.
			int nextChapterOwned = PlayerPrefs.GetInt("chapter_own"+xStage.cur_chapter, 0);
			if(nextChapterOwned == 1)
			{
				if(xStage.bDebug)
				{
					// Debug mode only changes the index, with no fade, no moved roots and no
					// widget refresh.
					++xStage.cur_chapter;
				}
				else
				{
					GameObject cFadeChapter = Instantiate(Resources.Load("_prefabs/_ui/fade_chapter")) as GameObject;
					// Everything in this callback reads cur_chapter at the moment the fade
					// finishes, not at the moment of the click.
					cFadeChapter.GetComponent<fade_chapter>().mFadeInComplete = () =>
					{
						GameObject.Find("leafManager" + xStage.cur_chapter).GetComponent<leaf_Manager>().enabled = false;
						
						GameObject cOldChapterRootObj = GameObject.Find("chap" + xStage.cur_chapter);
						if(cOldChapterRootObj != null)
						{
							// The old root moves up 100 here and the new root moves down 100
							// below; the two moves pair up across each chapter change.
							cOldChapterRootObj.transform.Translate(0, 100, 0);
						}
						
						xStage.cur_chapter++;
						
						GameObject.Find("leafManager" + xStage.cur_chapter).GetComponent<leaf_Manager>().enabled = true;
						
						GameObject cNewChapterRootObj = GameObject.Find("chap" + xStage.cur_chapter);
						if(cNewChapterRootObj != null)
						{
							cNewChapterRootObj.transform.Translate(0, -100, 0);
						}
						
						if(xStage.cur_chapter == 1)
						{
							// Arriving at chapter 1 moves the back button by 1111 and puts the two
							// bird markers at x -1.6 and 1.6. Returning to chapter 0 reverses
							// both, using -1111 and x -101.6 and -98.4.
							GameObject.Find("btn_chap_prev").transform.Translate(0, 1111, 0);
							
							xMaster.setPosX(bird_b.gameObject, -1.6f);
							xMaster.setPosX(bird_s.gameObject, 1.6f);
						}
						else if(xStage.cur_chapter >= xStage.CHAPTER_MAX) { GameObject.Find("btn_chap_next").transform.Translate(0, -1111, 0); }
						
						xStage.checkShowNewChapterIcon();
				
						// Indexes the first eight chap_num entries.
						for (int i=0; i<8; ++i)
						{
							chap_num[i].GetComponent<xScore>().setScore(xStage.cur_chapter);
						}
						
						foreach(GameObject s in stars)
						{
							s.GetComponent<ui_stage_stars>().initMain();
						}
					};
					
					mode_main.refresh_pointer();
				}
			}
			else
			{
				unlock_main.setShowFlip();
			}
		}
		else
		{
			// Chapter 0 is the lowest, so the back button does nothing there.
			if(xStage.cur_chapter >= 1)
			{
				if(xStage.bDebug)
				{
					--xStage.cur_chapter;
				}
				else
				{
					Instantiate(Resources.Load("_prefabs/_ui/fade_chapter"));
					
					GameObject cFadeChapter = Instantiate(Resources.Load("_prefabs/_ui/fade_chapter")) as GameObject;
					cFadeChapter.GetComponent<fade_chapter>().mFadeInComplete = () =>
					{
						GameObject.Find("leafManager" + xStage.cur_chapter).GetComponent<leaf_Manager>().enabled = false;
						
						GameObject cOldChapterRootObj = GameObject.Find("chap" + xStage.cur_chapter);
						if(cOldChapterRootObj != null)
						{
							cOldChapterRootObj.transform.Translate(0, 100, 0);
						}
						
						xStage.cur_chapter--;
						
						GameObject.Find("leafManager" + xStage.cur_chapter).GetComponent<leaf_Manager>().enabled = true;
						
						GameObject cNewChapterRootObj = GameObject.Find("chap" + xStage.cur_chapter);
						if(cNewChapterRootObj != null)
						{
							cNewChapterRootObj.transform.Translate(0, -100, 0);
						}
						
						// Reaching chapter 0 hides the back button and shifts both bird markers
						// 100 units left of their chapter-1 positions.
						if(xStage.cur_chapter == 0)
						{
							GameObject.Find("btn_chap_prev").transform.Translate(0, -1111, 0);
							
							xMaster.setPosX(bird_b.gameObject, -101.6f);
							xMaster.setPosX(bird_s.gameObject, -98.4f);
							
							mode_main.refresh_pointer();
						}
						else if(xStage.cur_chapter == 3) { GameObject.Find("btn_chap_next").transform.Translate(0, 1111, 0); }
						
						xStage.checkShowNewChapterIcon();
				
						for (int i=0; i<8; ++i)
						{
							chap_num[i].GetComponent<xScore>().setScore(xStage.cur_chapter);
						}
						
						foreach(GameObject s in stars)
						{
							s.GetComponent<ui_stage_stars>().initMain();
						}
					};
				}
			}
			else
			{
				return;
			}
		}
	}
	
	IEnumerator setChange(int idx_from, int idx_to)
    {
		yield return null;
	}
	
}
