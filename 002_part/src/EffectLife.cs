using UnityEngine;

public class EffectLife : MonoBehaviour
{
    public float m_fLifeTime;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        m_fLifeTime -= Time.deltaTime;
        if (m_fLifeTime < 0)
        {
            Destroy(this.gameObject);
        }
    }
}
