/*
 * Builds random names from a pool loaded once from Resources/Config/NamePool. The pool is JSON
 * with comma-separated surname, girl-name and boy-name lists. A name is a random surname followed
 * by a random given name.
 */
using SimpleJSON;
using UnityEngine;

public class RandName : SingletonTemplate<RandName> {

    private const string namePoolPath = "Config/NamePool";

	JSONClass json;

    string[] surnames;
    string[] boys;
    string[] girls;

	void Initialize ()
	{
		if (json == null)
		{
            TextAsset asset = Resources.Load<TextAsset>(namePoolPath);
			json = JSON.Parse (asset.text) as JSONClass;
            surnames = json["SurName"].Value.Split(',');
            girls = json["GirlName"].Value.Split(',');
            boys = json["BoyName"].Value.Split(',');
		}
	}

    public string GetRandomName()
    {
        // The coin flip gives a boy name above 0.5 and a girl name otherwise.
        if (Random.value > 0.5f)
        {
            return GetRandomBoyName();
        }
        else
        {
            return GetRandomGirlName();
        }
    }

    public string GetRandomBoyName()
    {
        // The surname has to be picked first: GetRandomSurName calls Initialize, which fills boys
        // and girls before the next line indexes them.
        string surName = GetRandomSurName();
        return surName + boys[Random.Range(0, boys.Length)];
    }

    public string GetRandomGirlName()
    {
        string surName = GetRandomSurName();
        return surName + girls[Random.Range(0, girls.Length)];
    }

    private string GetRandomSurName()
    {
        Initialize();
        // The integer Random.Range excludes its upper bound, so every index from 0 to Length - 1
        // can be picked and none falls out of range.
        return this.surnames[Random.Range(0, surnames.Length)];
    }

}
