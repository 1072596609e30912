/*
 * Scatters a group of child fragments once. setData must be called before the first Update,
 * because the ranges, color and velocity are otherwise zero or default. On that first frame it
 * plays a sound and tints every child. Each child gets the shared velocity, a random-signed spin
 * and an impulse along a direction from getArrPointsToImpuls, matched by child order. The parent
 * destroys itself once it has no children left.
 */
using UnityEngine;

public class ClassOskolkiMasloAll : MonoBehaviour 
{
										bool isStartImpuls;
										Vector2 rangeImp;
										Vector2 rangeRot;
										Color matColor;
										Vector2 velocity;
										public AudioClip soundMaslo;
										AudioSource audioSours;

									public void setData (Vector2 rangeImp_, Vector2 rangeRot_, Color matColor_, Vector2 velocity_)
									{
										rangeImp=rangeImp_; rangeRot=rangeRot_;
										matColor = matColor_;
										velocity = velocity_;
									}
									void Update () 
									{
										if(!isStartImpuls)
										{
											isStartImpuls = true;
											audioSours = gameObject.AddComponent<AudioSource>();
											if(soundMaslo!=null)  Sound.Play(audioSours,soundMaslo,.5f,false,false,true);
											Vector2[] _arrImpuls = getArrPointsToImpuls(); 
											Vector2 _vec = Vector2.zero;
											int _i=0;
											foreach(Transform T in transform) 
											{
												_vec = _arrImpuls[_i]; 
												T.gameObject.GetComponent<SpriteRenderer>().material.color=matColor;
												Rigidbody2D _rb2D = T.gameObject.GetComponent<Rigidbody2D>();
												_rb2D.WakeUp();
												_rb2D.velocity = velocity;
												float _angular = Random.Range(rangeRot.x,rangeRot.y);
												// Random.Range with ints excludes the upper bound,
												// so the values 6 to 9 flip the spin: 4 cases out of
												// 9.
												if(Random.Range(1,10)>5)  _angular = -_angular;
												_rb2D.AddTorque(_angular,ForceMode2D.Force); 
												_rb2D.AddForce(_vec*_rb2D.mass*Random.Range(rangeImp.x,rangeImp.y)*.8f, ForceMode2D.Impulse);
												_rb2D.angularDrag = 1.2f;
												_i+=1;
											}
										}
										if(transform.childCount==0)  DestroyObject(gameObject);
									}
									/// <summary>
									/// Returns one length-5 vector per child, spread over half a
									/// circle. The angles are 2π·i/N + 3.2 for i from 0 to N/2-1,
									/// where N is twice the child count, and y is negated. The
									/// upper half of the index range comes first, then the lower
									/// half. For 4 children N is 8 and the order of i is 2, 3, 0,
									/// 1. The two loops together fill exactly the child count, odd
									/// counts included.
									/// </summary>
									Vector2[] getArrPointsToImpuls()
									{
										int _countChild = transform.childCount;
										Vector2[] arr = new Vector2[_countChild];
										float angl = Mathf.PI * 2;
										int N =_countChild*2;
										int _i=0;
										float _x,_y;
										float kMove = 3.2f;
										int _idelt=0;
										int _radius=5;
										_i = N/4;
										for(; _i<N/2; _i++)
										{
											_x = _radius*Mathf.Cos((angl*_i)/N+kMove);
											_y = (-_radius*Mathf.Sin((angl*_i)/N+kMove));
											arr[_idelt++] = new Vector2(_x,_y);
										}
										_i = 0;
										for(; _i<N/4; _i++)
										{
											_x = _radius*Mathf.Cos((angl*_i)/N+kMove);
											_y = (-_radius*Mathf.Sin((angl*_i)/N+kMove));
											arr[_idelt++] = new Vector2(_x,_y);
										}
											return arr;
									}
}
