/*
 * Tracks which missions are completed and which trophy tier each mission offers, in five-by-four
 * tables indexed by mission then environment. It shows them as tick and trophy sprites for one
 * environment at a time. Start allocates the tables, loads completion flags from PlayerPrefs,
 * fills the fixed tiers and counts trophies per tier, so it must run before UpdateCTable or
 * UpdateTrophies is used. ResetCTable rewrites every completion flag and reloads the table;
 * UpdateTrophies redraws the sprites.
 */
using UnityEngine;

public class MenuTrophyController : MonoBehaviour {

	/// <summary>
	/// Values come from the mX#_completed keys; a key never saved reads as 0, meaning not
	/// completed.
	/// </summary>
	public static int[,] cTable; //completion table
	public static int[,] tTable; //trophy table
	public static int nTrophy1; // number of trophies available of each type
	public static int nTrophy2; 
	public static int nTrophy3; 


	public UISprite tick0;
	public UISprite tick1;
	public UISprite tick2;
	public UISprite tick3;
	public UISprite tick4;

	public UISprite m0T1avail;
	public UISprite m0T2avail;
	public UISprite m0T3avail;
	public UISprite m0Tavail_not;

	public UISprite m1T1avail;
	public UISprite m1T2avail;
	public UISprite m1T3avail;
	public UISprite m1Tavail_not;

	public UISprite m2T1avail;
	public UISprite m2T2avail;
	public UISprite m2T3avail;
	public UISprite m2Tavail_not;

	public UISprite m3T1avail;
	public UISprite m3T2avail;
	public UISprite m3T3avail;
	public UISprite m3Tavail_not;
	public static int trophyActive;

	void Start () {
		// The counters are static and FindTrophyNumbers only adds to them, so they are zeroed here
		// each time the scene starts, before counting.
		nTrophy1=0;
		nTrophy2=0;
		nTrophy3=0;
		cTable = new int[5,4];
		tTable = new int[5,4];
		UpdateCTable();
		UpdateTTable();
		FindTrophyNumbers();
	}

	void Update () {
	}



	/// <summary>
	/// All sprites are hidden first, then enabled for the given environment, which must be 0 to 3.
	/// Ticks exist for all five missions, but trophy sprites only for missions 0 to 3, so mission
	/// 4's tier is never drawn. Tier 1 is always shown; tiers 2 and 3 show their sprite only when
	/// Trophy2Unlocked or Trophy3Unlocked is 1, and the shared locked sprite when it is 0.
	/// </summary>
	public void UpdateTrophies(int envSelected){
		DeactivateTrophies();
		for(int c=0;c<5;c++){
			if(cTable[c,envSelected]==1){
				if(c==0){
					tick0.enabled=true;
				}
				if(c==1){
					tick1.enabled=true;
				}
				if(c==2){
					tick2.enabled=true;
				}
				if(c==3){
					tick3.enabled=true;
				}
				if(c==4){
					tick4.enabled=true;
				}
				
			}
			
			if(tTable[c,envSelected]==1){
					if(c==0){
						m0T1avail.enabled=true;
					}
					if(c==1){
						m1T1avail.enabled=true;
					}
					if(c==2){
						m2T1avail.enabled=true;
					}
					if(c==3){
						m3T1avail.enabled=true;
					}
			}
			else if(tTable[c,envSelected]==2){
					if(PlayerPrefs.GetInt("Trophy2Unlocked")==1){
						if(c==0){
							m0T2avail.enabled=true;
						}
						if(c==1){
							m1T2avail.enabled=true;
						}
						if(c==2){
							m2T2avail.enabled=true;
						}
						if(c==3){
							m3T2avail.enabled=true;
						}
					}
					else if(PlayerPrefs.GetInt("Trophy2Unlocked")==0){
						if(c==0){
							m0Tavail_not.enabled=true;
						}
						if(c==1){
							m1Tavail_not.enabled=true;
						}
						if(c==2){
							m2Tavail_not.enabled=true;
						}
						if(c==3){
							m3Tavail_not.enabled=true;
						}
					}
			}
			else if(tTable[c,envSelected]==3){
				if(PlayerPrefs.GetInt("Trophy3Unlocked")==1){
					if(c==0){
						m0T3avail.enabled=true;
					}
					if(c==1){
						m1T3avail.enabled=true;
					}
					if(c==2){
						m2T3avail.enabled=true;
					}
					if(c==3){
						m3T3avail.enabled=true;
					}

				}
				else if(PlayerPrefs.GetInt("Trophy3Unlocked")==0){
					if(c==0){
						m0Tavail_not.enabled=true;
					}
					if(c==1){
						m1Tavail_not.enabled=true;
					}
					if(c==2){
						m2Tavail_not.enabled=true;
					}
					if(c==3){
						m3Tavail_not.enabled=true;
					}
				}

			}
		}
	}

	public void DeactivateTrophies(){
		tick0.enabled=false;
		tick1.enabled=false;
		tick2.enabled=false;
		tick3.enabled=false;
		tick4.enabled=false;
		m0T1avail.enabled=false;
		m0T2avail.enabled=false;
		m0T3avail.enabled=false;
		m0Tavail_not.enabled=false;
		m1T1avail.enabled=false;
		m1T2avail.enabled=false;
		m1T3avail.enabled=false;
		m1Tavail_not.enabled=false;
		m2T1avail.enabled=false;
		m2T2avail.enabled=false;
		m2T3avail.enabled=false;
		m2Tavail_not.enabled=false;
		m3T1avail.enabled=false;
		m3T2avail.enabled=false;
		m3T3avail.enabled=false;
		m3Tavail_not.enabled=false;
	}

	/// <summary>
	/// With the tiers as filled in UpdateTTable, this counts 4 tier-1, 8 tier-2 and 8 tier-3
	/// entries over the 20 cells.
	/// </summary>
	public void FindTrophyNumbers(){
		for(int e=0;e<5;e++){
			for(int d=0;d<4;d++){
				if(tTable[e,d]==1){
					nTrophy1++;
				}
				if(tTable[e,d]==2){
					nTrophy2++;
				}
				if(tTable[e,d]==3){
					nTrophy3++;
				}
			}
		}
	}

	/// <summary>
	/// Needs cTable allocated by Start first; the first index is the mission number, and the second
	/// is environment A to D as 0 to 3.
	/// </summary>
	public static void UpdateCTable(){
		cTable[0,0]=PlayerPrefs.GetInt("mA0_completed");
		cTable[1,0]=PlayerPrefs.GetInt("mA1_completed");
		cTable[2,0]=PlayerPrefs.GetInt("mA2_completed");
		cTable[3,0]=PlayerPrefs.GetInt("mA3_completed");
		cTable[4,0]=PlayerPrefs.GetInt("mA4_completed");

		cTable[0,1]=PlayerPrefs.GetInt("mB0_completed");
		cTable[1,1]=PlayerPrefs.GetInt("mB1_completed");
		cTable[2,1]=PlayerPrefs.GetInt("mB2_completed");
		cTable[3,1]=PlayerPrefs.GetInt("mB3_completed");
		cTable[4,1]=PlayerPrefs.GetInt("mB4_completed");

		cTable[0,2]=PlayerPrefs.GetInt("mC0_completed");
		cTable[1,2]=PlayerPrefs.GetInt("mC1_completed");
		cTable[2,2]=PlayerPrefs.GetInt("mC2_completed");
		cTable[3,2]=PlayerPrefs.GetInt("mC3_completed");
		cTable[4,2]=PlayerPrefs.GetInt("mC4_completed");

		cTable[0,3]=PlayerPrefs.GetInt("mD0_completed");
		cTable[1,3]=PlayerPrefs.GetInt("mD1_completed");
		cTable[2,3]=PlayerPrefs.GetInt("mD2_completed");
		cTable[3,3]=PlayerPrefs.GetInt("mD3_completed");
		cTable[4,3]=PlayerPrefs.GetInt("mD4_completed");
	}
	/// <summary>
	/// Passing 1 marks every mission in every environment complete and 0 clears them; the table is
	/// re-read at the end so the in-memory copy matches.
	/// </summary>
	public void ResetCTable(int i){
		PlayerPrefs.SetInt("mA0_completed",i);
		PlayerPrefs.SetInt("mA1_completed",i);
		PlayerPrefs.SetInt("mA2_completed",i);
		PlayerPrefs.SetInt("mA3_completed",i);
		PlayerPrefs.SetInt("mA4_completed",i);
		
		PlayerPrefs.SetInt("mB0_completed",i);
		PlayerPrefs.SetInt("mB1_completed",i);
		PlayerPrefs.SetInt("mB2_completed",i);
		PlayerPrefs.SetInt("mB3_completed",i);
		PlayerPrefs.SetInt("mB4_completed",i);
		
		PlayerPrefs.SetInt("mC0_completed",i);
		PlayerPrefs.SetInt("mC1_completed",i);
		PlayerPrefs.SetInt("mC2_completed",i);
		PlayerPrefs.SetInt("mC3_completed",i);
		PlayerPrefs.SetInt("mC4_completed",i);
		
		PlayerPrefs.SetInt("mD0_completed",i);
		PlayerPrefs.SetInt("mD1_completed",i);
		PlayerPrefs.SetInt("mD2_completed",i);
		PlayerPrefs.SetInt("mD3_completed",i);
		PlayerPrefs.SetInt("mD4_completed",i);
		UpdateCTable();
	}

	public void UpdateTTable(){//Environments go across, values will be 1, 2, or 3
		tTable[0,0]=1; //available trophy for mission 0 env A is bronze
		tTable[1,0]=1;
		tTable[2,0]=2;
		tTable[3,0]=2;
		tTable[4,0]=2;

		tTable[0,1]=1;
		tTable[1,1]=1;
		tTable[2,1]=2;
		tTable[3,1]=2;
		tTable[4,1]=2;

		tTable[0,2]=2;
		tTable[1,2]=2;
		tTable[2,2]=3; // 3 is platanum
		tTable[3,2]=3;
		tTable[4,2]=3;

		tTable[0,3]=3; // 3 is platanum
		tTable[1,3]=3;
		tTable[2,3]=3;
		tTable[3,3]=3;
		tTable[4,3]=3;
	}
}
