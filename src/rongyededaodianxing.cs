/*
 * Six public methods each put one of the assigned materials on biaoqian and set kaiguan's z
 * rotation to 27 degrees. The methods that use matH2SO4, matHCl, matNaOH and matCaOH2 set b to
 * true. The ones that use matH2O and matYC set it to false. Update turns on the LensFlare deng
 * only while b is true and kaiguan's z angle is below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class rongyededaodianxing : MonoBehaviour {

    public Transform kaiguan;
    public Transform biaoqian;
    public Material matH2SO4;
    public Material matHCl;
    public Material matNaOH;
    public Material matH2O;
    public Material matYC;
    public Material matCaOH2;
    private bool b = false;
    public LensFlare deng;

    // Use this for initialization
    void Start () {
        // Starting at 27 degrees keeps the flare off until kaiguan is turned to near zero.
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
	}
	
	// Update is called once per frame
	void Update () {
       if(b==true)
        {
           Quaternion a=  kaiguan.rotation;
            Vector3  a1=  a.eulerAngles;
            // eulerAngles.z is in the range 0 to 360, so a small negative turn such as -1 reads as
            // 359 and leaves the flare off. Only 0 up to just under 1 counts.
            if(a1.z<1)
            {
                deng.enabled = true;
            }
            else
            {
                deng.enabled = false;
            }
        }
       else
        {
            deng.enabled = false;
        }
	}

    public void liusuan()
    {
        biaoqian.GetComponent<Renderer>().material = matH2SO4;
        // Resetting the switch to 27 means that after each choice, the flare waits for kaiguan to
        // be turned to near zero again.
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
        
        b = true;
    }
    public void yansuan()
    {
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
        biaoqian.GetComponent<Renderer>().material = matHCl;
      
        b = true;
       
    }
    public void qingyanghuana()
    {
        b = true;
        biaoqian.GetComponent<Renderer>().material = matNaOH;
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
      
        b = true;
    }
    public void qingyanghuagai()
    {
        b = true;
        biaoqian.GetComponent<Renderer>().material = matCaOH2;
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
      
        b = true;
    }
    public void zhengliushui()
    {
        biaoqian.GetComponent<Renderer>().material = matH2O;
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
       
        // With b false, the flare stays off at any switch angle.
        b = false;
    }

    public void yichun()
    {
        kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27);
        biaoqian.GetComponent<Renderer>().material = matYC;
      
        b = false;
    }
}
