using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{

    public GameObject[] Levels;

	private GameObject Starting;
    // Use this for initialization
    void Start()
    {
        CreateLevel(ConstantClass.LevelNumber);
    }

    /// <summary>
    /// levelNumber is 1-based, so level 1 activates Levels[0]. Values outside 1..Levels.Length
    /// throw.
    /// </summary>
    public void CreateLevel(int levelNumber)
    {
        Levels[levelNumber - 1].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
