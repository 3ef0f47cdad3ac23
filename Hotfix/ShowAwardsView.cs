using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
