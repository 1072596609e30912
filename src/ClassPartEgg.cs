using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClassPartEgg : ClassBaseAnimation 
{
										[HideInInspector]
										public string nameAnim = string.Empty;
										/// <summary>
										/// A list of every live part, kept in step by Start and
										/// OnDestroy.
										/// </summary>
										static ArrayList ArrPartEgg = new ArrayList();
			public override void Start()
			{
				base.Start();
				stopAnimate();
				ArrPartEgg.Add(this);
				// Waits one physics step before choosing the frame.
				StartCoroutine( setAllDynamicSleep() );
			}
					IEnumerator setAllDynamicSleep ()
					{
						yield return new WaitForFixedUpdate();
						setNeedFrame();
					}
			static void GotoAndStopNumFrame(int numFrame)
			{
				foreach( ClassPartEgg obj in ArrPartEgg)  
				{
					obj.gotoAndStopNumFrame(numFrame);
				}
			}
			public virtual void gotoAndStopNumFrame(int numFrame)
			{
				gotoAndStop(nameAnim, numFrame);
			}
			void setNeedFrame()
			{
				// A costume chosen in the main menu overrides the saved one.
				string _s = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
				if(ClassCanvasMainMenu.MainMenu!=null && ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU!=string.Empty)
				{
					_s = ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU;
				}
				if(ClassLevelController.LevelController!=null && ClassLevelController.NumLevel>92)
				{
					if(PlayerPrefs.GetInt(ClassIconSliderWardrobe.WARDROBE_WAS_SELECTED)==0) {}
				}
				// The first frame of each costume; each costume spans five frames (1, 6, 11 ...
				// 36).
				int rndNumFrame = 1;
				if(_s == ClassIconSliderWardrobe.FASHION)  rndNumFrame = 1;
				if(_s == ClassIconSliderWardrobe.KING)  rndNumFrame = 6;
				if(_s == ClassIconSliderWardrobe.NINJAS)  rndNumFrame = 11;
				if(_s == ClassIconSliderWardrobe.PIRATES)  rndNumFrame = 16;
				if(_s == ClassIconSliderWardrobe.VIKINGS)  rndNumFrame = 21;
				if(_s == ClassIconSliderWardrobe.CHRISMAS)  rndNumFrame = 31;
				if(_s == ClassIconSliderWardrobe.WINTER)  rndNumFrame = 36;
				if(_s == ClassIconSliderWardrobe.DEFAULT)  rndNumFrame = 26;
				// The parent must carry ClassEggAnimation; its id picks the frame within the
				// costume block. Example: KING with id 3 gives frame 8.
				GameObject gObj = transform.parent.transform.gameObject;
					ClassEggAnimation script = gObj.GetComponent<ClassEggAnimation>();
				int _numFrame = rndNumFrame + script.numID_ForWardRobe - 1;
				gotoAndStopNumFrame(_numFrame);
			}
			void OnDestroy()
			{
				// Removal is needed because the list is static and outlives scenes.
				ArrPartEgg.Remove(this);
			}
}
