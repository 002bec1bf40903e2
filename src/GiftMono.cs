/*
 * Component that lets a GameObject carry one PK_MC_LOAD_GIFT packet in a public field.
 */
using UnityEngine;

public class GiftMono : MonoBehaviour
{
    public PK_MC_LOAD_GIFT mGift;
}
