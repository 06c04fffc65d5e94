#!/usr/bin/env python3
# Regenerates ../src/Resource.Designer.cs from the resources here and the Resource.X.y names the code uses.
# Numbers that the code writes literally are pinned to the resources they stand for.
import os, re, sys

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.join(HERE, '..', 'src')
OUT = os.path.join(SRC, 'Resource.Designer.cs')

FOLDERS = {'anim': 'Animation', 'animator': 'Animator', 'drawable': 'Drawable', 'font': 'Font', 'layout': 'Layout',
           'menu': 'Menu', 'mipmap': 'Mipmap', 'raw': 'Raw', 'xml': 'Xml'}
VALUES = {'string': 'String', 'style': 'Style', 'color': 'Color', 'dimen': 'Dimension', 'array': 'Array',
          'string-array': 'Array', 'integer-array': 'Array', 'bool': 'Boolean', 'integer': 'Integer'}
TYPE_IDS = {'Animation': 0x01, 'Animator': 0x02, 'Array': 0x03, 'Attribute': 0x04, 'Boolean': 0x05, 'Color': 0x06,
            'Drawable': 0x07, 'Font': 0x08, 'Id': 0x09, 'Integer': 0x0a, 'Dimension': 0x0b, 'Layout': 0x0c,
            'Menu': 0x0d, 'Mipmap': 0x0e, 'Raw': 0x0f, 'String': 0x10, 'Style': 0x11, 'Xml': 0x12}
# Ids the adapters once wrote as literal numbers; their values stay fixed.
PINNED = {
    'Layout': {'recyclerview': 2131492918, 'recyclerviewmoney': 2131492920, 'recyclerviewmonthly': 2131492923,
               'recyclerviewwatch': 2131492957, 'recyclerviewyearly': 2131492960},
    'Id': {'transstockcode': 2131296820, 'transpage': 2131296835, 'transfirst': 2131297242, 'transsecond': 2131297247},
    'Drawable': {'cardpage': 2131165278, 'cardopen': 2131165283, 'cardwin': 2131165286, 'watchnormal': 2131165293,
                 'watchpriority': 2131165294, 'carddividend': 2131165295, 'cardloss': 2131165297},
}

names = {t: set() for t in TYPE_IDS}
for folder in sorted(os.listdir(HERE)):
    path = os.path.join(HERE, folder)
    if not os.path.isdir(path):
        continue
    kind = folder.split('-')[0]
    for f in sorted(os.listdir(path)):
        text = open(os.path.join(path, f), encoding='utf-8').read() if f.endswith('.xml') else ''
        if kind in FOLDERS:
            names[FOLDERS[kind]].add(f.split('.')[0])
        elif kind == 'values':
            for tag, name in re.findall(r'<([\w-]+)\s+name="([^"]+)"', text):
                if tag in VALUES:
                    names[VALUES[tag]].add(name.replace('.', '_'))
        names['Id'].update(re.findall(r'"@\+id/(\w+)"', text))

for root, _, files in os.walk(SRC):
    for f in files:
        if f.endswith('.cs') and f != 'Resource.Designer.cs':
            code = open(os.path.join(root, f), encoding='utf-8').read()
            for t, n in re.findall(r'(?<![\w.])Resource\.(\w+)\.(\w+)', code):
                if t not in names:
                    sys.exit('unknown resource type %s in %s' % (t, f))
                if n not in names[t]:
                    print('warning: Resource.%s.%s used in %s has no resource file' % (t, n, f), file=sys.stderr)
                names[t].add(n)

lines = ['#pragma warning disable 1591', '',
         '[assembly: global::Android.Runtime.ResourceDesignerAttribute("Miratix.Resource", IsApplication = true)]', '',
         'namespace Miratix', '{', '    public partial class Resource', '    {']
for t in sorted(TYPE_IDS):
    if not names[t]:
        continue
    pinned = PINNED.get(t, {})
    taken, nxt = set(pinned.values()), 0
    lines.append('        public partial class %s' % t)
    lines.append('        {')
    for n in sorted(names[t]):
        value = pinned.get(n)
        if value is None:
            while (0x7f000000 | TYPE_IDS[t] << 16 | nxt) in taken:
                nxt += 1
            value = 0x7f000000 | TYPE_IDS[t] << 16 | nxt
            nxt += 1
        lines.append('            public const int %s = %d;' % (n, value))
    lines.append('        }')
lines += ['    }', '}', '#pragma warning restore 1591', '']
open(OUT, 'w', encoding='utf-8', newline='\n').write('\n'.join(lines))
