/*
 * Picks the cube sprite from the remaining click count: CheckCubeState maps Saves_J.clicksNeed to
 * a stage from 1 to 5. Only when the stage changes does it save the stage and call SetCubeState to
 * load the matching sprite.
 */
using UnityEngine;

public class CubeState
{
    private SpriteRenderer cube;

    public CubeState(SpriteRenderer pr)
    {
        cube = pr;
    }

    public void CheckCubeState()
    {
        int preState = Saves_J.crState;
        // Values from 990001 to 999000 match no branch and keep the saved stage.
        if (Saves_J.clicksNeed > 999000)
        {
            preState = 1;
        }
        else if (Saves_J.clicksNeed <= 990000 && Saves_J.clicksNeed > 900000)
        {
            preState = 2;
        }
        else if (Saves_J.clicksNeed <= 900000 && Saves_J.clicksNeed > 500000)
        {
            preState = 3;
        }
        else if (Saves_J.clicksNeed <= 500000 && Saves_J.clicksNeed > 200000)
        {
            preState = 4;
        }
        else if (Saves_J.clicksNeed <= 200000)
        {
            preState = 5;
        }

        if (preState != Saves_J.crState)
        {
            Saves_J.crState = preState;
            Debug.Log("CUBE STATE=" + Saves_J.crState);
            SetCubeState();
        }
    }

    public void SetCubeState()
    {
        string s = "Cubes/img_diamong_all_";

        // GameState 1 and 3 swap image sets. Example: GameState 1 at stage 4 loads
        // Cubes/img_diamong_all_3_4.
        if (Saves_J.GameState == 1)
        {
            s += 3 + "_";
        }
        else if (Saves_J.GameState == 3)
        {
            s += 1 + "_";
        }
        else
        {
            s += Saves_J.GameState + "_";
        }

        s += Saves_J.crState;

        Debug.Log(s);

        cube.sprite = Resources.Load(s, typeof(Sprite)) as Sprite;

    }

}
