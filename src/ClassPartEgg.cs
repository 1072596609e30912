/*
 * An animated piece of an egg that shows a costume frame. Each instance stops its animation and
 * joins a static registry. One fixed update later it picks its frame from the saved or
 * menu-selected wardrobe plus its parent's ClassEggAnimation index. The registry lets a static
 * call send every live piece to the same frame, and OnDestroy removes the piece from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClassPartEgg : ClassBaseAnimation 
{
										[HideInInspector]
										public string nameAnim = string.Empty;
										/// <summary>
										/// Static, so it outlives scenes; an instance stays listed
										/// until its OnDestroy runs.
										/// </summary>
										static ArrayList ArrPartEgg = new ArrayList();
			public override void Start()
			{
				base.Start();
				stopAnimate();
				ArrPartEgg.Add(this);
				StartCoroutine( waitAndSetNeedFrame() );
			}
					IEnumerator waitAndSetNeedFrame ()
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
				string nameWardrobe = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
				// A non-empty wardrobe name chosen in the main menu overrides the saved one.
				if(ClassCanvasMainMenu.MainMenu!=null && ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU!=string.Empty)
				{
					nameWardrobe = ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU;
				}
				if(ClassLevelController.LevelController!=null && ClassLevelController.NumLevel>92)
				{
					if(PlayerPrefs.GetInt(ClassIconSliderWardrobe.WARDROBE_WAS_SELECTED)==0) {}
				}
				// Each wardrobe's first frame is one of the values below, five apart; an unmatched
				// name keeps 1. For KING with numID_ForWardRobe 3 the frame is 6 + 3 - 1 = 8.
				int numFirstFrame = 1;
				if(nameWardrobe == ClassIconSliderWardrobe.FASHION)  numFirstFrame = 1;
				if(nameWardrobe == ClassIconSliderWardrobe.KING)  numFirstFrame = 6;
				if(nameWardrobe == ClassIconSliderWardrobe.NINJAS)  numFirstFrame = 11;
				if(nameWardrobe == ClassIconSliderWardrobe.PIRATES)  numFirstFrame = 16;
				if(nameWardrobe == ClassIconSliderWardrobe.VIKINGS)  numFirstFrame = 21;
				if(nameWardrobe == ClassIconSliderWardrobe.CHRISMAS)  numFirstFrame = 31;
				if(nameWardrobe == ClassIconSliderWardrobe.WINTER)  numFirstFrame = 36;
				if(nameWardrobe == ClassIconSliderWardrobe.DEFAULT)  numFirstFrame = 26;
					// The parent must carry ClassEggAnimation; its index offsets the frame from
					// the wardrobe's first frame.
					ClassEggAnimation eggAnimation = transform.parent.transform.gameObject.GetComponent<ClassEggAnimation>();
				gotoAndStopNumFrame(numFirstFrame + eggAnimation.numID_ForWardRobe - 1);
			}
			void OnDestroy()
			{
				ArrPartEgg.Remove(this);
			}
}
