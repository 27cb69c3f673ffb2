/*
 * Names three terrain feature kinds as a serializable enum.
 */
using System;
using UnityEngine;

[Serializable]
public enum FeatureType
{
    Mountains,
    Hills,
    Plateaus
}
