									/*
									 * A physics shard that lives for a count of frames, then fades
									 * its material alpha and destroys itself. addImpuls kicks it
									 * with a random torque sign and an impulse whose direction
									 * cycles left, up, right. addImpuls also rescales the lifetime
									 * and fade step by level-wide factors. The collider is enabled
									 * only when the level controller's isOskolokConnected is true.
									 */
									using UnityEngine;
									using System.Collections;

									public class ClassOskolok:ClassDynamicObjects 
									{
										int timeLive = 70;
										float fadeOut = .05f;
										
									/// <summary>
									/// Shared by every shard, so consecutive addImpuls calls from
									/// any shards take the next direction in the cycle.
									/// </summary>
									static int NextPushDir=0;
									public override void Start () 
									{
										base.Start();
										body.angularDrag = 1f;
										this.gameObject.GetComponent<Collider2D>().enabled = ClassLevelController.LevelController.isOskolokConnected;
									}
										public void detectRender()
										{
										}
										
										public virtual void addImpuls (float maxZnach, float minZnach, float angular)
										{
											Rigidbody2D body = GetComponent<Rigidbody2D>();
											body.WakeUp();
											if(Random.Range(1,10)>5)  angular = -angular;
											body.AddTorque(angular,ForceMode2D.Force);
											Vector3 _vec = Vector3.left;
											if(NextPushDir==1)  _vec = Vector3.up;
											if(NextPushDir==2)  _vec = Vector3.right;
											if((NextPushDir+=1)>2)  NextPushDir=0;
											_vec*=Random.Range(minZnach,maxZnach);
											body.AddForce(_vec*body.mass,ForceMode2D.Impulse);
											timeLive = Mathf.RoundToInt(ClassLevelController.LevelController.k_timeLiveOskolok*timeLive);
											fadeOut*=ClassLevelController.LevelController.k_FadeOutOskolok;
										}
										
									public 	override void Update () 
									{
										base.Update();
										// The counter keeps decreasing past zero, so Fade is
										// started once, on the frame it goes from 1 to 0.
										if((timeLive-=1)==0)  StartCoroutine("Fade");
									}
									
									
										IEnumerator Fade ()
										{
											float alpha = 1f;
											// Alpha drops by fadeOut every 0.05 s. With fadeOut at
											// 0.05 that is about twenty steps, roughly a second,
											// before the object is destroyed.
											while(alpha>=-fadeOut)
											{
												Color col = render.material.color;
												col.a = alpha;
												render.material.color = col;
												yield return new WaitForSeconds(.05f);
												alpha-=fadeOut;
											}
											StopCoroutine("Fade");
											Destroy(gameObject);
										}
										
									}
