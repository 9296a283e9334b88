/*
 * Only copies whose name contains "(Clone)" are drawn, move and react to triggers; Unity adds that
 * suffix to objects made by Instantiate. The original stays hidden and still, so it works as a
 * template.
 */
using UnityEngine;

public class bullet : MonoBehaviour
{
public float speed;
public GameObject Bullet;
    public Transform spot;
    public Rigidbody m_Rigidbody;
    public MeshRenderer thing;
    // Start is called before the first frame update
    void Start()
    {
        thing = GetComponent<MeshRenderer>();
        m_Rigidbody = GetComponent<Rigidbody>();
        if(this.gameObject.name.Contains("(Clone)"))
        {
            thing.enabled = true;
        }
        else
        {
            thing.enabled = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
                if(this.gameObject.name.Contains("(Clone)"))
                {
                    // This moves along world +Z, not along the object's own facing. At speed 20
                    // and 0.02 s per frame, that is 0.4 units per frame.
                    transform.position += (Vector3.forward * Time.deltaTime) * speed;
                }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(this.gameObject.name.Contains("(Clone)"))
        {
                if(other.tag !="gun" && other.tag !="Player")
                {
                Destroy(Bullet);
                }
            }
    }

}
