/*
 * Base component for scene prefabs. GameManager toggles running, Start locates the object named
 * GameManager, and GetRaycastObj returns whatever collider a screen point hits, or null.
 */
using UnityEngine;

[System.Serializable]
public class GameScene : MonoBehaviour
{
    public GameManager gm = null;
    public bool running = false;

    public virtual void Start()
    {
        gm = (GameManager)GameObject.Find("GameManager").GetComponent(typeof(GameManager));
    }

    public virtual void Update()
    {

    }

    public virtual void OnDestroy()
    {
        Resources.UnloadUnusedAssets();
    }

    public virtual GameObject GetRaycastObj(Camera c, Vector2 pos)
    {
        var ray = c.ScreenPointToRay(pos);
        var hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }

        return null;
    }
}
