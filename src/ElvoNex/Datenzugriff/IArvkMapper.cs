/*
 * Mapper for Arvk objects with only the members of IDatenMapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArvkMapper : IDatenMapper<Arvk>
    {

    }
}

