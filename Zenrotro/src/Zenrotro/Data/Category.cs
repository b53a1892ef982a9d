/*
 * Int-backed node categories, numbered by declaration order from Controller 0 to Other 4.
 */
using System;using System.Collections.Generic;using System.Text;
namespace Zenrotro.Data{public enum Category:int{
Controller,
Scene,
Frame,
Area,
Other}}
