/*
 * Shows the shared dinosaur label while the HUD follow target is enabled and sets its text from
 * the tag of whatever the HUD is following; otherwise it hides the label.
 */
using UnityEngine;

using GameEvents.Animation;

public class DinoLabel : MonoBehaviour {
    public UIFollowTarget         uiFollowTarget;
    public UILabel                dinoLabel;

    void Start () {
        uiFollowTarget = (GameObject.FindGameObjectWithTag("HUDText")).GetComponent<UIFollowTarget>();
        dinoLabel = (GameObject.FindGameObjectWithTag("DinoLabel")).GetComponent<UILabel>();
    }
    
    void  Update () {
        // CustomRagdoll enables the follow target when a dinosaur is first hit and disables it on
        // death, which drives this label's visibility.
        if(uiFollowTarget.enabled)
        {
            dinoLabel.gameObject.SetActive(true);

            // A tag that matches none of the cases leaves the previous text in place.
            if(uiFollowTarget.target != null)
            {
                if (uiFollowTarget.target.gameObject.tag == "Tricer")
                    dinoLabel.text = "Triceritops";
                if (uiFollowTarget.target.gameObject.tag == "Parasaur")
                    dinoLabel.text = "Parasaur";
                if (uiFollowTarget.target.gameObject.tag == "Spinosaur")
                    dinoLabel.text = "Spinosaur";
                if (uiFollowTarget.target.gameObject.tag == "Pterosaur")
                    dinoLabel.text = "Pterodactyl";
                if (uiFollowTarget.target.gameObject.tag == "Raptor")
                    dinoLabel.text = "Velociraptor";
                if (uiFollowTarget.target.gameObject.tag == "Trex")
                    dinoLabel.text = "Tyrannosaurus Rex";
            }
        }
        else if(!uiFollowTarget.enabled)
        {
            dinoLabel.gameObject.SetActive(false);
        }
    }

}
