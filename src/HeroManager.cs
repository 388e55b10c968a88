/*
 * Loads hero records from text resources and keeps every created hero in static lists that panels
 * draw from. addNewHero loads only the record at nextIndex, while addPreviousHeroes starts at 1
 * and recurses through processTextData until currentIndex reaches nextIndex. Each record picks one
 * of four prefabs by gender and size, and the instance is textured, parked in limbo and added to
 * heroList.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroManager : MonoBehaviour {

	public static int currentIndex;
	public static int nextIndex;

	public static List<HeroData> heroDataList;
	public static List<Hero> heroList;

	public Hero boyHero;
	public Hero girlHero;
	public Hero boyHeroLarge;
	public Hero girlHeroLarge;

	public static Hero newestHero = null;

	// Use this for initialization
	void Start () {
	}

	public void addNewHero() {
		// Setting currentIndex to nextIndex first keeps processTextData from recursing.
		currentIndex = nextIndex;

		loadMetadata (nextIndex);
	}

	public void addPreviousHeroes() {
		currentIndex = 1;

		loadMetadata (currentIndex);
	}

	public void loadMetadata(int id) {
		TextAsset newHeroData = Resources.Load ("Hero/" + id + "/HeroData") as TextAsset;
		processTextData (newHeroData.text);
	}

	private void processTextData(string data) {
		if(heroDataList == null) {
			heroDataList = new List<HeroData>();
		}

		if (heroList == null) {
			heroList = new List<Hero>();
		}

		HeroData heroData = new HeroData();

		// Keys are read by position: 1 gender, 2 index, 3 name, 4 first power, 5 second power, 6
		// size.
		string[] lines = data.Split(new string[] { "<key>" }, System.StringSplitOptions.RemoveEmptyEntries);
		heroData.gender = getStringFromData (lines [1]);
		heroData.index = getIntegerFromData (lines [2]);

		heroData.heroName = getStringFromData (lines [3]);
		heroData.power1 = getStringFromData (lines [4]);
		heroData.power2 = getStringFromData (lines [5]);
		heroData.size = getStringFromData (lines [6]);
		
		// Added before CreateHero, so heroDataList also holds entries that matched no prefab.
		heroDataList.Add (heroData);

		CreateHero (heroData);

		// Example: with nextIndex 3, addPreviousHeroes loads 1, then 2, then 3, and then stops.
		if (currentIndex != nextIndex) {
			currentIndex ++;
			loadMetadata(currentIndex);
		}
	}

	private void CreateHero(HeroData data) {
		// Only M or F combined with N or L selects a prefab. Any other value creates no new
		// instance, and nothing is retextured or added.
		Hero previousHero = newestHero;
		if (data.gender == "M") {
			if (data.size == "N") {
				newestHero = Instantiate (boyHero);
			} else if (data.size == "L") {
				newestHero = Instantiate (boyHeroLarge);
			}
		} else if (data.gender == "F") {
			if (data.size == "N") {
				newestHero = Instantiate (girlHero);
			} else if (data.size == "L") {
				newestHero = Instantiate (girlHeroLarge);
			}
		}
		if (newestHero == previousHero) {
			return;
		}

		// updateTextures ends by sending the hero to limbo, so every new hero starts out parked.
		newestHero.updateTextures (currentIndex);
		newestHero.data = data;
		heroList.Add(newestHero);
	}

	public static void SendToLimbo(Hero limboHero) {
		limboHero.ResetLocation ();
	}

	public static Hero getRandomHero() {
		if (heroList != null && heroList.Count > 0) {
			int randomIndex = Random.Range(0, heroList.Count);
			return heroList[randomIndex];
		}
		return null;
	}

	public static List<Hero> getRandomHeroes(int numHeroes) {
		if (heroList != null) {
			// Asking for as many heroes as exist, or more, returns the shared list itself rather
			// than a copy.
			if (numHeroes >= heroList.Count) {
				return heroList;
			}
			List<Hero> uniqueList = new List<Hero>(heroList);
			List<Hero> returnedHeroes = new List<Hero> ();

			// Draws without replacement by removing each pick from a copy. Example: with 5 heroes
			// and numHeroes 2, it picks from 5 and then from the 4 left, giving two distinct
			// heroes.
			for (int i = 0; i < numHeroes; i++) {
				int randomIndex = Random.Range(0, uniqueList.Count);
				returnedHeroes.Add(uniqueList[randomIndex]);
				uniqueList.RemoveAt(randomIndex);
			}
			return returnedHeroes;
		}
		return null;
	}

	public static List<Hero> getHeroesByPower(string power) {
		if (heroList != null) {
			// The list is empty when no hero has the code in either power slot; null is returned
			// only before any hero list exists.
			List<Hero> poweredHeroes = new List<Hero> ();
			foreach (Hero hero in heroList) {
				if (hero.data.power1 == power || hero.data.power2 == power) {
					poweredHeroes.Add (hero);
				}
			}
			return poweredHeroes;
		}
		return null;
	}

	public string getIntegerFromData(string data) {
		string[] splitValues1 = data.Split(new string[] { "<integer>" }, System.StringSplitOptions.RemoveEmptyEntries);
		string value1 = splitValues1[1];
		
		string[] splitValues2 = value1.Split(new string[] { "</integer>" }, System.StringSplitOptions.RemoveEmptyEntries);
		
		return splitValues2[0];
	}
	
	public string getStringFromData(string data) {
		string[] splitValues1 = data.Split(new string[] { "<string>" }, System.StringSplitOptions.RemoveEmptyEntries);
		string value1 = splitValues1[1];
		
		string[] splitValues2 = value1.Split(new string[] { "</string>" }, System.StringSplitOptions.RemoveEmptyEntries);
		
		return splitValues2[0];
	}
}
