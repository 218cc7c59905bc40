// Stand-in for MegaFiers' MegaSoft2D (the 2D soft-body modifier): its point masses (the lab's own Mass2D,
// src/Mass2D.cs) that the lab's Spring2D pulls on.
using System.Collections.Generic;
using UnityEngine;

public class MegaSoft2D : MonoBehaviour
{
    public List<Mass2D> masses = new List<Mass2D>();
}
