/*
 * Picks the scene variant that matches the device screen and loads it. loadLevel measures the
 * screen against a fixed list of reference sizes in both orientations, turns the nearest size into
 * a "WxH" key, and maps that key to a folder prefix such as "1136x640." before the scene name.
 * Several keys share the same prefix, and some choose it based on whether the scene is MainMenu.
 * The chosen key and an ad flag are kept in static fields for other code to read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Resources.Scripts
{
	public class ScreenPlatformHandler : MonoBehaviour   
	{  
		/// <summary>
		/// Holds the key of the nearest reference size from the last loadLevel call, which can
		/// differ from the prefix actually loaded: a 480x800 match loads a "1136x640." scene but
		/// stores "480x800".
		/// </summary>
		public static  string assignedResolution="960x640";

		public static bool isShowingAds = false;
		public static bool isShowingGates = false;
		public static bool isShowingLongAds = false;



		public static void loadLevel(string sceneName)
		{
			bool isAssigned=false;

			// Reference sizes are compared by straight-line distance, so their order matters only
			// for ties: the earlier entry wins.
			List<Vector2>availableResolutions=new List<Vector2>();

			availableResolutions.Add(new Vector2(1136,640));
			availableResolutions.Add(new Vector2(1136,640));
			
			
			availableResolutions.Add(new Vector2(1024,600)); 
			availableResolutions.Add(new Vector2(1024,550));
			availableResolutions.Add(new Vector2(1024,580));
			
			availableResolutions.Add(new Vector2(1196,720));
			availableResolutions.Add(new Vector2(1198,768));
			availableResolutions.Add(new Vector2(1280,720));
			availableResolutions.Add(new Vector2(1280,768));
			availableResolutions.Add(new Vector2(1280,800));


			
			
			availableResolutions.Add(new Vector2(1600,900));
			availableResolutions.Add(new Vector2(2048,1536));



			availableResolutions.Add(new Vector2(240,320));
			
			
			availableResolutions.Add(new Vector2(960,640));
			availableResolutions.Add(new Vector2(960,540));
			
			availableResolutions.Add(new Vector2(450,800));
			availableResolutions.Add(new Vector2(480,800));
			availableResolutions.Add(new Vector2(480,854));
			
			availableResolutions.Add(new Vector2(480,320));

			//Only on the mainMenu scene
			if (sceneName == "MainMenu")
			{
				// loadLevel only ever sets this flag to true.
				ScreenPlatformHandler.isShowingLongAds=true;
			}
			
			// Both orientations are tried so a portrait report such as 640x1136 still matches the
			// landscape entry 1136x640 at distance zero.
			Vector2 deviceResolutionA=new Vector2(Screen.width,Screen.height);
			Vector2 deviceResolutionB=new Vector2(Screen.height,Screen.width);

			
			if (isAssigned==false)
			{
				int lowestRectIndex=0;
				float lowestVal=float.MaxValue;
				
				for(int i=0;i<availableResolutions.Count;i++)
				{
					float ratioA=Vector2.Distance(availableResolutions[i],deviceResolutionA);
					float ratioB=Vector2.Distance(availableResolutions[i],deviceResolutionB);
					
					// The candidate's best orientation replaces the current best only if it is
					// strictly closer. Example: a 1920x1080 screen is about 367 from 1600x900 and
					// about 474 from 2048x1536, so 1600x900 is chosen.
					if (lowestVal > ratioA || lowestVal > ratioB)
					{
						
						lowestVal=ratioA<ratioB?ratioA:ratioB;
						
						lowestRectIndex=i;


					}

				}


				// Removing "." and "f" leaves a plain key like "1024x600" that matches the case
				// labels.
				string nameGenerated=availableResolutions[lowestRectIndex].x+"x"+availableResolutions[lowestRectIndex].y;
				nameGenerated=nameGenerated.Replace(".",string.Empty).Replace("f",string.Empty);

				switch(nameGenerated)
				{
				
				// The smallest reference size loads the largest scene variant.
				case "240x320":

					Application.LoadLevel("2048x1536."+sceneName);
					
					isAssigned=true;
					
					break;
				// On this and similar mid-size matches, MainMenu uses the 960x640 layout and every
				// other scene uses 1136x640.
				case "450x800":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "480x800":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "480x854":
					Application.LoadLevel("1136x640."+sceneName);
					isAssigned=true;
					break;
				case "960x540":
					Application.LoadLevel("1136x640."+sceneName);
					isAssigned=true;
					break;
				case "1024x550":
					Application.LoadLevel("1136x640."+sceneName);
					
					isAssigned=true;
					break;
				case "1024x600":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					
					isAssigned=true;
					break;
				case "1024x580":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "1280x720":
					Application.LoadLevel("1136x640."+sceneName);
					isAssigned=true;
					break;
				case "1280x768":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "1196x720":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "1198x768":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "1280x800":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("960x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				case "1600x900":
					if (sceneName == "MainMenu")
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					else
					{
						Application.LoadLevel("1136x640."+sceneName);
					}
					isAssigned=true;
					break;
				
				
			//For resolutions whose folders does not exists
				default:
					// Keys without their own case, such as "960x640", "1136x640", "2048x1536" and
					// "480x320", load the scene from the folder with the same name.
					Application.LoadLevel(nameGenerated+"."+sceneName);
					break;
				
					
				}
					
				
					
				// This is set after the load call whichever case ran.
				ScreenPlatformHandler.assignedResolution = nameGenerated;
				
				isAssigned=true;
				
			}
			
			
			if (isAssigned==false)
			{
				Application.LoadLevel("960x640."+sceneName);
			}
			

			
		}
	}
}
