/*
 * Enumerates the kinds of node in the device model, from plain properties and variables to menus,
 * blocks and component relations.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Values are explicit and run from 0 to 21 with no gaps; casting an int outside that range
    /// still compiles and runs, yielding an unnamed NodeType, so numbers from outside need an
    /// Enum.IsDefined check.
    /// </summary>
    public enum NodeType
    {
        Property = 0,//FDI_NODE_CLASS_PROPERTY,
        UidContainer = 1,//FDI_NODE_CLASS_UID_CONTAINER,
        BaseObject = 2,//FDI_NODE_CLASS_BASE_OBJECT,
        Folder = 3,//FDI_NODE_CLASS_FOLDER,
        FunctionalGroup = 4,//FDI_NODE_CLASS_FUNCTIONAL_GROUP,
        Attachment = 5,//FDI_NODE_CLASS_ATTACHMENT,
        Block = 6,//FDI_NODE_CLASS_BLOCK,
        Action = 7,//FDI_NODE_CLASS_ACTION,
        Image = 8,//FDI_NODE_CLASS_IMAGE,
        Menu = 9,//FDI_NODE_CLASS_MENU,
        Variable = 10,//FDI_NODE_CLASS_VARIABLE,
        ItemArray = 11,//FDI_NODE_CLASS_ITEM_ARRAY,
        Collection = 12,//FDI_NODE_CLASS_COLLECTION,
        Record = 13,//FDI_NODE_CLASS_RECORD,
        Array = 14,//FDI_NODE_CLASS_ARRAY,
        File = 15,//FDI_NODE_CLASS_FILE,
        List = 16,//FDI_NODE_CLASS_LIST,
        Component = 17,//FDI_NODE_CLASS_COMPONENT,
        ComponentFolder = 18,//FDI_NODE_CLASS_COMPONENT_FOLDER,
        ComponentRelation = 19,//FDI_NODE_CLASS_COMPONENT_RELATION,
        ComponentReference = 20,//FDI_NODE_CLASS_COMPONENT_REFERENCE
        SemanticMap = 21//FDI_NODE_CLASS_SEMANTIC_MAP,
    };
}
