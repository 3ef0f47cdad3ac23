using cfg;
using cfg.Item;
using cfg.Main;
using Moli;
using MoliSerialize;
using UnityEngine;

namespace Hotfix
{
}
