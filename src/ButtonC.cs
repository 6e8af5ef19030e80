using UnityEngine;
using UnityEngine.UI;

public class ButtonC : MonoBehaviour
{
    [SerializeField]
    public Text text;
    public bool isTrue;
    public int index;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClick()
    {
        GameController2AREGHE.Instance.OnClickButtonC(index);
    }
}
