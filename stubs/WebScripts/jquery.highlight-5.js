// Stand-in for the highlight jQuery plug-in (jquery.highlight-5.js), which no registry serves: $(el).highlight(text)
// wraps each piece of el's text that matches text (ignoring case) in <span class="highlight">, and
// $(el).removeHighlight() takes those spans away again.
(function ($) {
    $.fn.highlight = function (text) {
        if (!text) return this;
        text = text.toUpperCase();
        function mark(node) {
            if (node.nodeType === 3) {
                var at = node.data.toUpperCase().indexOf(text);
                if (at < 0) return 0;
                var match = node.splitText(at);
                match.splitText(text.length);
                var span = document.createElement('span');
                span.className = 'highlight';
                span.appendChild(match.cloneNode(true));
                match.parentNode.replaceChild(span, match);
                return 1;
            }
            if (node.nodeType === 1 && node.childNodes && !/(script|style)/i.test(node.tagName))
                for (var i = 0; i < node.childNodes.length; i++) i += mark(node.childNodes[i]);
            return 0;
        }
        return this.each(function () { mark(this); });
    };
    $.fn.removeHighlight = function () {
        return this.find('span.highlight').each(function () {
            var parent = this.parentNode;
            parent.replaceChild(this.firstChild, this);
            parent.normalize();
        }).end();
    };
})(jQuery);
