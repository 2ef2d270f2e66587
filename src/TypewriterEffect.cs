/*
 * Reveals _text on a TextMeshPro label one character at a time, one character per
 * _characterInterval seconds of accumulated frame time.
 */
using UnityEngine;
using TMPro;

public class TypewriterEffect : MonoBehaviour
{
    // 表示するテキスト
    public  string         _text;
    public  float          _characterInterval;
    private string         _particalText;
    private float          _cumulativeDeltaTime;
    private TextMeshPro    _label;


    void Start()
    {
        _label = this.GetComponent<TextMeshPro> ();
        _particalText        = "";
        _cumulativeDeltaTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        _cumulativeDeltaTime += Time.deltaTime;

        // Leftover time carries over. With an interval of 0.05 and a frame of 0.12, two characters
        // are added and 0.02 remains.
        while( _cumulativeDeltaTime >= _characterInterval && _particalText.Length < _text.Length )
        {
            _particalText += _text[ _particalText.Length ];
            _cumulativeDeltaTime -= _characterInterval;
        }


        _label.text = _particalText;
    }
}
