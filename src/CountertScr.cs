/*
 * Animates a four-faced text counter: each Rotate call writes the new string on the next face,
 * advances the rotation by 90 degrees and passes it to the Animator. Only one rotation runs at a
 * time. rotateNow stays true until EndRotate clears it, and Rotate calls made during a rotation
 * are refused. StadtartSet and SetColor change the faces directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountertScr : MonoBehaviour
{
    public GameObject txt1;
    public GameObject txt2;
    public GameObject txt3;
    public GameObject txt4;

    /// <summary>
    /// Current face angle, cycling 90, 180, 270, 360 and back to 90; EndRotate sends 0 to the
    /// Animator but leaves this field unchanged.
    /// </summary>
    int rotation; 
    public bool rotateNow;
    /// <summary>
    /// Counts Rotate calls refused during a rotation; it is reset to 0 when it exceeds 8 at the
    /// next started rotation.
    /// </summary>
    int number; 
    /// <summary>
    /// Last string shown; Rotate with the same string returns true without animating.
    /// </summary>
    string lastCh;
    Animator anim;

    
    void Start()
    {
        number = 0;
        rotation = 0;
        rotateNow = false;
        anim = GetComponent<Animator>();
        txt1.GetComponent<Text>().text = number.ToString();
        txt1.GetComponent<Text>().text = string.Empty;
        txt2.GetComponent<Text>().text = string.Empty;
        txt3.GetComponent<Text>().text = string.Empty;
        txt4.GetComponent<Text>().text = string.Empty;
    }

    
    void Update()
    {
        
    }
    public bool Rotate(string str)
    {
        if (lastCh != str)
        {
            if (!rotateNow)
            {
                rotateNow = true;

                rotation += 90;

                if (rotation > 360)
                {
                    rotation = 90;
                }

                if(number>8)
                {
                    number = 0;
                }
                // Writes str on the face that turns into view and clears the faces further on,
                // keeping the previous face's text during the turn. Example: going from 90 to 180,
                // txt2 keeps the old value, txt3 gets str, and txt1 and txt4 are cleared.
                switch (rotation)
                {
                    case 90:
                        txt2.GetComponent<Text>().text = str;
                        txt3.GetComponent<Text>().text = string.Empty;
                        txt4.GetComponent<Text>().text = string.Empty;
                        break;

                    case 180:
                        txt1.GetComponent<Text>().text = string.Empty;
                        txt3.GetComponent<Text>().text = str;
                        txt4.GetComponent<Text>().text = string.Empty;
                        break;

                    case 270:
                        txt1.GetComponent<Text>().text = string.Empty;
                        txt2.GetComponent<Text>().text = string.Empty;
                        txt4.GetComponent<Text>().text = str;
                        break;

                    case 360:
                        txt1.GetComponent<Text>().text = str;
                        txt2.GetComponent<Text>().text = string.Empty;
                        txt3.GetComponent<Text>().text = string.Empty;
                        break;
                    default:
                        break;
                }
                anim.SetInteger("rotat", rotation);
                anim.SetBool("rotatNow", rotateNow);
                lastCh = str;
                return true;
            }
            else
            {
                number++;
                return false;
            }
        }

        return true;
    }
    public void EndRotate()
    {
        rotateNow = false;
        anim.SetBool("rotatNow", rotateNow);
        anim.SetInteger("rotat", 0);
    }
    public void StadtartSet(string str)
    {
        txt1.GetComponent<Text>().text = str;
    }

    public void SetColor(Color c )
    {
        txt1.GetComponent<Text>().color = c;
        txt2.GetComponent<Text>().color = c;
        txt3.GetComponent<Text>().color = c;
        txt4.GetComponent<Text>().color = c;
    }
}
