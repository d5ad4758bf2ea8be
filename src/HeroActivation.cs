/*
 * Applies the character texture chosen on the selection screen to a material at scene start.
 * HeroNumber 1 to 3 picks Tex1 to Tex3, and any other value, including 0, changes nothing.
 */
using UnityEngine;

public class HeroActivation : MonoBehaviour {

	// Use this for initialization
    public  Texture Tex1;
    public Texture Tex2;
    public Texture Tex3;
    public Material Mat;
    public static int HeroNumber;
	void Start () {
        if (HeroNumber == 1)
        {
            Mat.mainTexture = Tex1;
        }
        if (HeroNumber == 2)
        {
            Mat.mainTexture = Tex2;
        }
        if (HeroNumber == 3)
        {
            Mat.mainTexture = Tex3;
        }
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
