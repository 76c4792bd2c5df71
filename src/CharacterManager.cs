/*
 * Dresses a character at start by copying sprite meshes into its SpriteMeshInstance slots. Each
 * mesh is picked by index from static selections on the makeup and dress-up scene classes, and
 * which selections are read depends on whether the object is named "Girl" or "Boy". It also
 * records the rest positions of two lens transforms. Each frame while lensMovement is set, it
 * pulls the lenses toward the pointer while the left button is held, caps their offset at 0.1
 * units, and puts them back on release.
 */
using UnityEngine;
using Anima2D;

public class CharacterManager : MonoBehaviour 
{
    public SpriteMesh[] arrayOfLens = new SpriteMesh[0];

    [Header("Lens")]
    public SpriteMeshInstance lensPlace;
    public Transform[] LensTransforms = new Transform[2];

    public SpriteMesh[] arrayOfLips = new SpriteMesh[0];

    [Header("Lips")]
    public SpriteMeshInstance lipsPlace;

    public SpriteMesh[] arrayOfHairs = new SpriteMesh[0];

    [Header("Hairs")]
    public SpriteMeshInstance HairPlace;

    public SpriteMesh[] arrayOfEarRings = new SpriteMesh[0];

    [Header("EarRings")]
    public SpriteMeshInstance earRingPlace;

    public SpriteMesh[] arrayOfcheeksTextures = new SpriteMesh[0];

    [Header("Cheeks")]
    public SpriteMeshInstance cheeksPlace;

    public SpriteMesh[] arrayOfTops = new SpriteMesh[0];

    [Header("Top")]
    public SpriteMeshInstance topPlace;

    public SpriteMesh[] arrayOfPents = new SpriteMesh[0];

    [Header("Pent")]
    public SpriteMeshInstance PentPlace;

    public SpriteMesh[] arrayOfShoes = new SpriteMesh[0];

    [Header("Shoes")]
    public SpriteMeshInstance shoesPlace;

    //others
    public bool lensMovement;

    private Vector3 location;
    /// <summary>
    /// Rest positions of the two lenses in local space, filled in Start and used as the origin for
    /// every offset in Update.
    /// </summary>
    private Vector3[] lensOriginalPlace = new Vector3[2];

    private void Start()
    {
        if (gameObject.name == "Girl")
        {
            //for Makeup
            if (arrayOfLens.Length != 0) { lensPlace.spriteMesh = arrayOfLens[BrideMakeUpScene.selectedLenseNumber_girl]; }
            
            if (arrayOfLips.Length != 0) { lipsPlace.spriteMesh = arrayOfLips[BrideMakeUpScene.selectedLipstickNumber_girl]; }            
            
            if (arrayOfHairs.Length != 0) { HairPlace.spriteMesh = arrayOfHairs[BrideMakeUpScene.selectedHairStyleNumber_girl]; }
            
            if (arrayOfEarRings.Length != 0) { earRingPlace.spriteMesh = arrayOfEarRings[BrideMakeUpScene.selectedEarRingsNumber_girl]; }
            
            if (arrayOfcheeksTextures.Length != 0) { cheeksPlace.spriteMesh = arrayOfcheeksTextures[BrideMakeUpScene.selectedCheekNumber_girl]; }

            //for dressUp
            if (arrayOfTops.Length != 0) { topPlace.spriteMesh = arrayOfTops[BrideDressUpScene.selectedShirtNumber_girl]; }
            
            if (arrayOfPents.Length != 0) { PentPlace.spriteMesh = arrayOfPents[BrideDressUpScene.selectedPentNumber_girl]; }
            
            if (arrayOfShoes.Length != 0) { shoesPlace.spriteMesh = arrayOfShoes[BrideDressUpScene.selectedShoesNumber_girl]; }
        }
        else if (gameObject.name == "Boy")
        {
            //for suitUp
            if (arrayOfTops.Length != 0) { topPlace.spriteMesh = arrayOfTops[GroomDressUpScene.selectedShirtNumber_boy]; }

            if (arrayOfPents.Length != 0) { PentPlace.spriteMesh = arrayOfPents[GroomDressUpScene.selectedPentNumber_boy]; }
            
            if (arrayOfShoes.Length != 0) { shoesPlace.spriteMesh = arrayOfShoes[GroomDressUpScene.selectedShoesNumber_boy]; }
        }

        //save lens orginal pos
        for (int i = 0; i < 2; ++i)
        {
            // This loop reads exactly two entries, so LensTransforms needs at least two elements.
            // It runs for every object name, including names that matched neither branch.
            lensOriginalPlace[i] = LensTransforms[i].localPosition;
        }
    }

    void Update () 
    {
        // The pointer is converted to world space every frame, and z is zeroed so it lies in the
        // 2D plane.
        location = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        location.z = 0;

        if (lensMovement)
        {
            if (Input.GetMouseButton(0))
            {
                for (int i = 0; i < 2; ++i)
                {
                    // The offset is taken from the lens rest position, so it doesn't change as the
                    // lens moves.
                    Vector3 move = (location - lensOriginalPlace[i]) * 1.0f;

                    // For example, a pointer 0.3 units right of rest gives move (0.3, 0, 0), which
                    // is clamped to (0.1, 0, 0), so a lens never moves more than 0.1 units from
                    // rest.
                    move = Vector3.ClampMagnitude(move, 0.1f);

                    LensTransforms[i].localPosition = lensOriginalPlace[i] + move;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                for (int i = 0; i < 2; ++i)
                {
                    // Letting go of the button snaps both lenses back to the rest positions saved
                    // in Start.
                    LensTransforms[i].localPosition = lensOriginalPlace[i];
                }
            }
        }
    }
}
