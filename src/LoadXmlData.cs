/*
 * Reads game configuration from an XML text asset into the GameMain component on the same object:
 * tractor stats, game-mode names, haulage and skill-route levels, and TapJoy and in-app key
 * tables. Start fixes the order: parse the XML, then GameMain.Load, then the coin snapshot, plugin
 * setup and the bGameStart flag. LoadGameData appends new tractor and mode entries, but it fills
 * level entries that GameMain must already hold, matched by position.
 */
using System;
using UnityEngine;
using System.Xml;
public class LoadXmlData : MonoBehaviour {

	public TextAsset GameAsset;
	private GameMain gMain;

	// Use this for initialization
	void Start () {
		// GetComponent returns null if GameMain is missing, and every later step would then throw.
		gMain = this.GetComponent<GameMain>();
		
		LoadGameData();
        gMain.Load(); //it is moved from the maingameobject to here, because it has to be after Load data from XML
        // Taken after Load, so it reflects whatever Load set.
        gMain.OldCoin = gMain.CoinNum;//coint Control
		gMain.InitializeExternalPlugins();
		gMain.bGameStart = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void LoadGameData() //seper by tag name
	{
		XmlDocument document = new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities while loading
		// the asset text.
		document.XmlResolver = null;
		document.LoadXml(GameAsset.text);
		XmlNodeList TraktorList = document.GetElementsByTagName("Tractor");
		int cnt=0;
		// Tractors are appended in document order, so a tractor's list index is its position among
		// Tractor elements.
		foreach(XmlNode node in TraktorList)
		{
			XmlNodeList properties = node.ChildNodes;
			// Each Tractor element yields two separate objects with the same parsed stats, one for
			// normal play and one for practice; the practice one is overridden below.
			TraktorAttribute TraktorAtt_normal = new TraktorAttribute();
			TraktorAttribute TraktorAtt_Practice= new TraktorAttribute();
			
			foreach(XmlNode property in properties)
			{
				if(property.Name == "name")
				{
					TraktorAtt_normal.sType = property .InnerText;
					TraktorAtt_Practice.sType = property .InnerText;
				}
				if(property.Name == "price")
				{
					// Convert.ToInt32 throws FormatException on non-numeric text; a missing tag
					// leaves that field as the TraktorAttribute constructor set it.
					TraktorAtt_normal.iPrice = System.Convert.ToInt32(property .InnerText);
					TraktorAtt_Practice.iPrice = System.Convert.ToInt32(property .InnerText);
				}
				if(property.Name == "speed")
				{
					TraktorAtt_normal.iMaxSpeed= System.Convert.ToInt32(property .InnerText);
					TraktorAtt_Practice.iMaxSpeed= System.Convert.ToInt32(property .InnerText);
				}
				if(property.Name == "maxfuel")
				{
					TraktorAtt_normal.iMaxFuel= System.Convert.ToInt32(property .InnerText);
					TraktorAtt_Practice.iMaxFuel= System.Convert.ToInt32(property .InnerText);
				}
				if(property.Name == "power")
				{
					TraktorAtt_normal.iMaxPower= System.Convert.ToInt32(property .InnerText);
					TraktorAtt_Practice.iMaxPower= System.Convert.ToInt32(property .InnerText);
				}
				if(property.Name == "fogyaszatas_alap")
				{
					TraktorAtt_normal.ifogy_alap_per_perc= System.Convert.ToInt32(property .InnerText);
					TraktorAtt_Practice.ifogy_alap_per_perc= System.Convert.ToInt32(property .InnerText);
				}
				if(property.Name == "fogyaszatas_gaz")
				{
					TraktorAtt_normal.ifogy_gaz_per_perc= System.Convert.ToInt32(property .InnerText);
					TraktorAtt_Practice.ifogy_gaz_per_perc= System.Convert.ToInt32(property .InnerText);
				}
				
			}
			
			
			// Only the first tractor's normal copy gets SetFuelParams(120); every later normal
			// copy calls resetFuelParams instead.
			if(cnt==0)
			{
				TraktorAtt_normal.SetFuelParams(120);
				TraktorAtt_Practice.SetFuelParams(120);
			}
			else
			{
				TraktorAtt_normal.resetFuelParams();
			}
			// Practice copies always end with fuel set up for 120, maximum fuel 120 and both
			// consumption rates 60, whatever the XML says.
			TraktorAtt_Practice.SetFuelParams(120);
			TraktorAtt_Practice.iMaxFuel=120;
			
			TraktorAtt_Practice.ifogy_alap_per_perc=60; //minden trek fogyasztása reszponból 60
			TraktorAtt_Practice.ifogy_gaz_per_perc=60; //minden trek fogyasztása reszponból 60
			
			
			gMain.Traktors.Add(TraktorAtt_normal);
			gMain.TraktorsPractice.Add(TraktorAtt_Practice);
			
			cnt++;
		}
		
		XmlNodeList GAMEMODE = document.GetElementsByTagName("GameMode");
		foreach(XmlNode node in GAMEMODE)
		{
			XmlNodeList properties = node.ChildNodes;
			foreach(XmlNode property in properties)
			{
				if(property.Name == "Name")
				{
					// Names and descriptions go to separate lists, so they stay paired only if
					// every GameMode has exactly one of each.
					gMain.GameModeNames.Add(property .InnerText);
				}
				if(property.Name == "Description")
				{
					gMain.ModeDescriptor.Add(property .InnerText);
				}
			}
		}
		
		XmlNodeList HaulageMode = document.GetElementsByTagName("HAULAGE");
		foreach(XmlNode node in HaulageMode)
		{
			XmlNodeList properties = node.ChildNodes;
			// The level index restarts at 0 for each HAULAGE element and advances once per child,
			// so the n-th child writes gMain.LevelHaulage[n], which must already exist.
			int HaulageLevel=0;
			foreach(XmlNode property in properties)
			{
				XmlNodeList properties1 = property.ChildNodes;
				// Defaults to time rewards. It is checked per child in document order, so
				// reward_mode must come before the reward tags it governs.
				int bReward_mode=0; //0 is time 1 is cign
				
				DateTime HaulageTime_star_1 = DateTime.Parse("00:00:00");
				DateTime HaulageTime_star_2 = DateTime.Parse("00:00:00");
				DateTime HaulageTime_star_3 = DateTime.Parse("00:00:00");
				
				int fReward_star_1 = 0;
				int fReward_star_2 = 0;
				int fReward_star_3 = 0;
				int nRewardNum = 0;
				
				foreach(XmlNode level in properties1)
				{
					if(level.Name == "Time")
					{
						gMain.LevelHaulage[HaulageLevel].SetTime(level.InnerText);
						
					}
					if(level.Name == "Tractor")
					{
						gMain.LevelHaulage[HaulageLevel].SetLevelNeedTractor(System.Convert.ToInt32(level .InnerText));
						
					}
					if(level.Name == "description")
					{
						gMain.LevelHaulage[HaulageLevel].SetLevelDesc(level .InnerText);
						
					}
					if(level.Name == "reward_mode")
					{
						// Any value other than exactly Car, including a different letter case,
						// selects time rewards.
						if(level.InnerText=="Car")
						{
							bReward_mode=1;
						}
						else
						{
							bReward_mode=0;
						}
						
					}
					
					if(bReward_mode==0)
					{
						if(level.Name == "Rew_1_star_time")
						{
							HaulageTime_star_1=DateTime.Parse( level.InnerText);
							nRewardNum+=1;
						}
						if(level.Name == "Rew_2_star_time")
						{
							HaulageTime_star_2=DateTime.Parse( level.InnerText);
							nRewardNum+=1;
						}
						if(level.Name == "Rew_3_star_time")
						{
							HaulageTime_star_3=DateTime.Parse( level.InnerText);
							nRewardNum+=1;
						}
						// Initialisation happens when the third matching reward tag is read, such
						// as Rew_1, Rew_2 and Rew_3_star_time in any order. While the count stays
						// 3, each later child repeats the call with the same values.
						if(nRewardNum==3)
						{
							gMain.LevelHaulage[HaulageLevel].InitRewardsTime(HaulageTime_star_1,HaulageTime_star_2,HaulageTime_star_3);
						}
					}
					if(bReward_mode==1)
					{
						if(level.Name == "Rew_1_star_car")
						{
							fReward_star_1=System.Convert.ToInt32(level.InnerText);
							nRewardNum+=1;
						}
						if(level.Name == "Rew_2_star_car")
						{
							fReward_star_2=System.Convert.ToInt32(level.InnerText);
							nRewardNum+=1;
						}
						if(level.Name == "Rew_3_star_car")
						{
							fReward_star_3=System.Convert.ToInt32(level.InnerText);
							nRewardNum+=1;
						}
						if(nRewardNum==3)
						{
							gMain.LevelHaulage[HaulageLevel].InitRewardsCar(fReward_star_1,fReward_star_2,fReward_star_3);
							
						}
					}
					
					if(level.Name == "reward_per_coins_all")
					{
						gMain.LevelHaulage[HaulageLevel].reward_fully_coins=System.Convert.ToInt32(level.InnerText);
					}
					
					if(level.Name == "reward_per_coins")
					{
						gMain.LevelHaulage[HaulageLevel].reward_coins=System.Convert.ToInt32(level.InnerText);
					}
					
					// Every Scene element adds one scenario, in document order; any tag it lacks
					// stays an empty string or 0.
					if(level.Name == "Scene")
					{
						string Post_start="";
						string Post_end="";
						string Potkocsi="";
						string Szallitmany= "";
						int fTurn = 0;
						int iMaxItemNum=0;
						String sCargo="";
						String sStart="";
						String sEnd="";
						
						XmlNodeList Scenas = level.ChildNodes;
						foreach(XmlNode sc in Scenas)
						{
							if(sc.Name=="StartLoc")
							{
								Post_start=sc.InnerText;
							}
							if(sc.Name=="EndLoc")
							{
								Post_end=sc.InnerText;
							}
							if(sc.Name=="potkocsi")
							{
								Potkocsi=sc.InnerText;
							}
							if(sc.Name=="Szalitmany")
							{
								Szallitmany=sc.InnerText;
							}
							
							if(sc.Name=="turn")
							{
								fTurn=System.Convert.ToInt32(sc.InnerText);
							}
							if(sc.Name=="MaxCargoNum")
							{
								iMaxItemNum=System.Convert.ToInt32(sc.InnerText);
							}
							
							if(sc.Name=="Actual_cargo")
							{
								sCargo=sc.InnerText;
							}
							if(sc.Name=="Actual_cargo_start")
							{
								sStart=sc.InnerText;
							}
							if(sc.Name=="Actual_cargo_end")
							{
								sEnd=sc.InnerText;
							}
						}
						// Arguments pass sStart, sEnd, then sCargo, unlike the order they are read
						// above.
						gMain.LevelHaulage[HaulageLevel].AddScenario(Post_start,Post_end,Potkocsi,Szallitmany,fTurn,iMaxItemNum,sStart,sEnd,sCargo);
					}
					
				}
				
				HaulageLevel++;
				
			}
		}
		
		XmlNodeList SKILLFULL_ROUTES = document.GetElementsByTagName("SKILLFULL_ROUTES");
		foreach(XmlNode node in SKILLFULL_ROUTES)
		{
			XmlNodeList properties = node.ChildNodes;
			// Same positional indexing as HAULAGE, but into LevelSkillFull, reading only Time and
			// Tractor.
			int HaulageLevel=0;
			foreach(XmlNode property in properties)
			{
				XmlNodeList properties1 = property.ChildNodes;
				
				
				foreach(XmlNode level in properties1)
				{
					if(level.Name == "Time")
					{
						gMain.LevelSkillFull[HaulageLevel].SetTime(level.InnerText);
						
					}
					if(level.Name == "Tractor")
					{
						gMain.LevelSkillFull[HaulageLevel].SetLevelNeedTractor(System.Convert.ToInt32(level .InnerText));
						
					}
					
				}
				
				HaulageLevel++;
				
			}
		}
		
		XmlNodeList tapjoy_objects = document.GetElementsByTagName("TapJoy");
		foreach(XmlNode node in tapjoy_objects)
		{
			// Attributes[...] returns null for a missing attribute, so a TapJoy element without
			// key or value throws NullReferenceException.
			gMain.AddTapJoyValueToDictionary(node.Attributes["key"].Value,node.Attributes["value"].Value); //könyvtári kulcs csak egyszer fordulhat elő, egyébként exception		
		}
		
		XmlNodeList iab_objects = document.GetElementsByTagName("InApp");
		foreach(XmlNode node in iab_objects)
		{
			// Each InApp element needs name, key and value attributes; a missing one throws the
			// same way.
			gMain.AddIABValueToDictionary(node.Attributes["name"].Value,node.Attributes["key"].Value,node.Attributes["value"].Value); //könyvtári kulcs csak egyszer fordulhat elő, egyébként exception		
		}
	}
}
