using UnityEngine;

/// <summary>
/// The level's pictures and its mode: pairs when hai is true, triples when it is false.
/// </summary>
public class Anh : MonoBehaviour {

    public bool hai;
    public GameObject[] hinhAnh;
}
