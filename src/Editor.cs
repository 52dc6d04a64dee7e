/*
 * Switches the level between an editing mode and a flight mode. In editing mode planets can be
 * dragged and gravity and fog are off. In flight mode planets are frozen, gravity and fog act, and
 * the rocket moves. The mode is held in a static flag that other scripts read through
 * IsEditorEnabled. Start enters editing mode and caches scene objects by name and tag, and
 * EnableEditor, called from the editor button, flips the mode. Going back to editing stops the
 * rocket and resets its movement and durability, resets fog and gravity triggers, and puts the
 * rocket back at the start point.
 */
using UnityEngine;
using UnityEngine.UI;

public class Editor : MonoBehaviour
{
    /// <summary>
    /// Switch describes planet editor mode.
    /// </summary>
    private static bool isEditorEnabled;
    public GameObject planetManager;
    private GameObject rocket;
    public Sprite planetIcon;
    public Sprite rocketIcon;

    private GameObject editorButton;
    private Animator rocketAnim;
    private AudioSource audioSource;
    public AudioClip rocketStartSound;

    private GameObject acidFog;
    private GameObject[] fogs;
    private GameObject[] planets;

    // Use this for initialization
    void Start()
    {
        // Every level begins in editing mode.
        isEditorEnabled = true;

        DisableColliders();
        EnablePlanetMover();
        rocketAnim = GameObject.Find("RocketSprite").GetComponent<Animator>();
        editorButton = GameObject.Find("Button_Editor");
        audioSource = GetComponent<AudioSource>();
        rocket = GameObject.FindWithTag("RocketTag");
        acidFog = GameObject.FindWithTag("AcidFog");
        // Only the fogs and planets present when Start runs are reset later by EnableEditor.
        fogs = GameObject.FindGameObjectsWithTag("FogTag");
        planets = GameObject.FindGameObjectsWithTag("GravityField");
    }
    /// <summary>
    /// Set editor switch and event for it.
    /// </summary>
    public void EnableEditor()
    {
        // Despite its name, this method toggles the mode; this branch leaves editing and launches
        // the flight.
        if (isEditorEnabled)
        {
            isEditorEnabled = false;

            EnableColliders();
            DisablePlanetMover();
            AnimateFlames(true);
            // PlayOneShot layers the start sound over the source's own clip, which Play then
            // starts.
            audioSource.PlayOneShot(rocketStartSound, 1);
            audioSource.Play();
            // The button's first Image shows the icon of the mode the next press will switch to.
            editorButton.GetComponentsInChildren<Image>()[0].sprite = planetIcon;
            rocket.GetComponent<RocketMovement>().StartRocket();
        }
        else
        {
            isEditorEnabled = true;

            DisableColliders();
            EnablePlanetMover();
            AnimateFlames(false);
            audioSource.Stop();
            editorButton.GetComponentsInChildren<Image>()[0].sprite = rocketIcon;
            rocket.GetComponent<RocketMovement>().StopRocket();
            rocket.GetComponent<RocketMovement>().ResetMovement();
            rocket.GetComponent<RocketMovement>().ResetDurability();
            // FindWithTag returns null when the level has no acid fog.
            if (acidFog != null)
                acidFog.GetComponent<AcidFogController>().ResetDurability();
            foreach (GameObject fog in fogs)
            {
                // WhiteFogController is checked first, so a fog holding both controllers only has
                // the white one reset. OrangeFogController has no ResetTrigger and is not handled
                // here.
                if (fog.GetComponentInChildren<WhiteFogController>() != null)
                    fog.GetComponentInChildren<WhiteFogController>().ResetTrigger();
                else if (fog.GetComponentInChildren<AcidFogController>() != null)
                    fog.GetComponentInChildren<AcidFogController>().ResetTrigger();
            }
            foreach (GameObject planet in planets)
            {
                if (planet.GetComponent<PlanetGravity>() != null)
                    planet.GetComponent<PlanetGravity>().ResetTrigger();
            }
            // Requires a LevelManager on this same GameObject.
            gameObject.GetComponent<LevelManager>().SetRocketToStart();
        }
    }

    /// <summary>
    /// Enable rocket movement with gravitation and planets obstacles.
    /// </summary>
    private void EnableColliders()
    {
        GameObject go;
        // Scans every active GameObject on each call. The IFog is looked up in children, so a fog
        // controller can sit below the tagged object.
        foreach (Object o in FindObjectsOfType(typeof(GameObject)))
        {
            go = (GameObject) o;
            if (go.gameObject.tag == "GravityField")
            {
                PlanetGravity gravity = go.GetComponent<PlanetGravity>();
                if (gravity != null)
                    gravity.EnableGravity();
            }
            if (go.gameObject.tag == "FogTag")
            {
                IFog fog = go.GetComponentInChildren<IFog>();
                if (fog != null)
                    fog.EnableFog();
            }
        }
    }

    /// <summary>
    /// Disable rocket movement and gravitation, planet obstacles.
    /// </summary>
    private void DisableColliders()
    {
        GameObject go;
        foreach (Object o in FindObjectsOfType(typeof(GameObject)))
        {
            go = (GameObject) o;
            if (go.gameObject.tag == "GravityField")
            {
                PlanetGravity gravity = go.GetComponent<PlanetGravity>();
                if (gravity != null)
                    gravity.DisableGravity();
            }
            if (go.gameObject.tag == "FogTag")
            {
                IFog fog = go.GetComponentInChildren<IFog>();
                if (fog != null)
                    fog.DisableFog();
            }
        }
    }

    /// <summary>
    /// Enable drag for all planets.
    /// </summary>
    private void EnablePlanetMover()
    {
        var movers = planetManager.GetComponentsInChildren<PlanetMover>();
        foreach (PlanetMover mover in movers)
        {
            mover.enabled = true;
            // Rotation is frozen while planets are being placed, and FreezeAll in
            // DisablePlanetMover holds them still during flight.
            mover.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        }
        var endColliders = planetManager.GetComponentsInChildren<EndCollider>();
        foreach (EndCollider ec in endColliders)
        {
            // EndColliders stay off during editing and are switched on only for flight.
            ec.enabled = false;
        }
    }

    /// <summary>
    /// Disable drag for all planets.
    /// </summary>
    private void DisablePlanetMover()
    {
        var movers = planetManager.GetComponentsInChildren<PlanetMover>();
        foreach (PlanetMover mover in movers)
        {
            mover.enabled = false;
            mover.gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        }
        var endColliders = planetManager.GetComponentsInChildren<EndCollider>();
        foreach (EndCollider ec in endColliders)
        {
            ec.enabled = true;
        }
            
    }

    /// <summary>
    /// Animates rocket if enabled == true or stops animation if not.
    /// </summary>
    /// <param name="enabled"></param>
    private void AnimateFlames(bool enabled)
    {
        // The "Fly" Animator parameter is also set by InGameMenuManager on pause and resume.
        rocketAnim.SetBool("Fly", enabled);
    }

    /// <summary>
    /// Return true if editor is enabled, false otherwise
    /// </summary>
    /// <returns></returns>
    public static bool IsEditorEnabled()
    {
        return isEditorEnabled;
    }
}
