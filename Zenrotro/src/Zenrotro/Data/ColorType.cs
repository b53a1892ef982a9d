/*
 * Int-backed colour modes, where FullColor is 0 and SingleColor is 1.
 */
using System;using System.Collections.Generic;using System.Text;
namespace Zenrotro.Data {public enum ColorType:int {
FullColor,
SingleColor,
}}
