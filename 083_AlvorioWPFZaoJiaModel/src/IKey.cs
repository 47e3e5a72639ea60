/*
 * Declares a single read-write unsigned 64-bit Key for implementing types.
 */
using Alvorio.WPF.ZaoJia.Common.Doubles;
using System;
using System.ComponentModel.DataAnnotations;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IKey
    {
        UInt64 Key { get; set; }
    }
}
